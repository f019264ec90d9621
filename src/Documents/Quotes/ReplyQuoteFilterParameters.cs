/*
 * Narrows the reply quotes feed to the quotes that answer one request for quote, given by its id.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Quotes
{
    public sealed class ReplyQuoteFilterParameters
    {
        [UsedImplicitly]
        [JsonProperty("requestId")]
        public string QuoteRequestId { get; set; }
    }
}
