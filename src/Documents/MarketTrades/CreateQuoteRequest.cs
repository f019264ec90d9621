using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MarketTrades
{
    /// <summary>
    /// Request body naming a market trade by an int id, while most documents here use string ids.
    /// </summary>
    [UsedImplicitly]
    public sealed class CreateQuoteRequest
    {
        /// <summary>
        /// Gets or sets the identifier of <see cref="QuoteContract"/> that would be created based on
        /// the <see cref="MarketTradeContract"/>.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
