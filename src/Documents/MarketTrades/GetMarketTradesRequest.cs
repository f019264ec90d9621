using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MarketTrades
{
    /// <summary>
    /// One int id per request, despite the plural name.
    /// </summary>
    public sealed class GetMarketTradesRequest
    {
        /// <summary>
        /// Gets or sets identifier of the <see cref="MarketTradeContract"/> to get.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ContentInclusionMode"/> that determines does the server return incomplete or
        /// full contents in the response. Passing false or omitting this property forces server to return only
        /// incomplete data, and market trades contents must be requested separately.
        /// </summary>
        [JsonProperty("includeContent")]
        public ContentInclusionMode? IncludeContent { get; set; }
    }
}
