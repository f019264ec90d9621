using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.QuoteReplies
{
    /// <summary>
    /// Links a quote to the request for quote it answers; Quote holds only an id, not the quote
    /// body.
    /// </summary>
    public sealed class QuoteReplyContract : BaseDocumentContract
    {
        /// <summary>
        /// Id of the quote that was created as an answer to request for quote. Responding to Request for Quote is
        /// conducted by <see cref="Quote"/> document type. Request for Quote contains only request in general.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("quote")]
        public string Quote { get; set; }

        /// <summary>
        /// Id of a party that performs quoting as response on request for quote. (Sets only system administrator)
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("trader")]
        public int Trader { get; set; }
    }
}
