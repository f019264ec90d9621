using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MarketTrades
{
    /// <summary>
    /// The parameterless constructor lets the JSON deserializer build the response.
    /// </summary>
    public sealed class CreateQuoteResponse : Response
    {
        public CreateQuoteResponse(Quotes.QuoteContract quote)
        {
            Quote = quote;
        }

        public CreateQuoteResponse()
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="QuoteContract"/> that was created based on the <see cref="MarketTradeContract"/>.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("quote")]
        public Quotes.QuoteContract Quote { get; set; }
    }
}
