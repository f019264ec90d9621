/*
 * Wraps one MarketTradeContract in a Response, serialized under the JSON key "trade".
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MarketTrades
{
    public sealed class GetMarketTradesResponse : Response
    {
        public GetMarketTradesResponse(MarketTradeContract trade)
        {
            Trade = trade;
        }

        /// <summary>
        /// Newtonsoft.Json can use this parameterless constructor to create the object and then set
        /// Trade from the "trade" key.
        /// </summary>
        public GetMarketTradesResponse()
        {
        }

        /// <summary>
        /// Gets or sets returned <see cref="MarketTradeContract"/> instance.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("trade")]
        public MarketTradeContract Trade { get; set; }
    }
}
