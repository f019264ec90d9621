using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.QuoteRequests
{
    /// <summary>
    /// Request for quote document; the trader is an int here but an account object on
    /// QuoteContract.
    /// </summary>
    public sealed class QuoteRequestContract : BaseDocumentContract
    {
        /// <summary>
        /// Ticker of the instrument for which request for quote was created.
        /// </summary>
        [JsonProperty("instrument")]
        public string InstrumentCode { get; set; }

        /// <summary>
        /// Id of a party that creates the request. (Sets only system administrator)
        /// </summary>
        [JsonProperty("trader")]
        public int TraderId { get; set; }

        /// <summary>
        /// Non-nullable, so when the field is missing it takes the enum's default value.
        /// </summary>
        [JsonProperty("type")]
        public RequestForQuoteTypeContract Type { get; set; }

        /// <summary>
        /// Count of quotes that responds with quote to the request for quotes.
        /// </summary>
        [JsonProperty("repliesCount")]
        public int RepliesCount { get; set; }

        /// <summary>
        /// Party ids that may see the request for quote.
        /// </summary>
        [JsonProperty("recipients")]
        public string[] Recipients { get; set; }
    }
}
