/*
 * Gives access to trade amendment documents at /api/tradeAmendment/ and ties them to the
 * tradeAmendments data feed, with FilterParameters as the filter shape.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.FinalTrades.TradeAmendments
{
    /// <summary>
    /// Each filter value can be left null: the trade id, the array of state names and the nullable
    /// WhoSign.
    /// </summary>
    public sealed class FilterParameters
    {
        [JsonProperty("tradeId")]
        public string TradeId { get; set; }

        [JsonProperty("states")]
        public string[] States { get; set; }

        [JsonProperty("whoSign")]
        public WhoseAction? WhoSign { get; set; }
    }

    [PublicAPI]
    public sealed class TradeAmendmentsApi : DocumentCollection<TradeAmendmentContract, FilterParameters>
    {
        /// <summary>
        /// RegisterFeed runs while the base constructor's arguments are evaluated, so the feed is
        /// registered before the base class receives it.
        /// </summary>
        internal TradeAmendmentsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
            : base(http, "/api/tradeAmendment/", dataFeedConnection.RegisterFeed<TradeAmendmentContract, FilterParameters>("tradeAmendments"))
        {
        }
    }
}
