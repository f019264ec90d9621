/*
 * Gives access to trade execution reports at /api/tradeExecutionReport/ and registers the
 * tradeExecutionReports data feed for them. Its FilterParameters has the same three keys as the
 * amendment filter, but it is a separate type in its own namespace.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.FinalTrades.TradeExecutionReports
{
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
    public sealed class TradeExecutionReportsApi : DocumentCollection<TradeExecutionReportContract, FilterParameters>
    {
        /// <summary>
        /// The feed is registered while the base constructor's arguments are evaluated, before the
        /// base class stores it.
        /// </summary>
        internal TradeExecutionReportsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
            : base(http, "/api/tradeExecutionReport/", dataFeedConnection.RegisterFeed<TradeExecutionReportContract, FilterParameters>("tradeExecutionReports"))
        {
        }
    }
}
