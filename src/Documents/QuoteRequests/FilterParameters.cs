/*
 * Filter for requests for quote by instrument, recipient party ids and states, sent under the JSON
 * keys shown.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.QuoteRequests
{
    public sealed class FilterParameters
    {
        [JsonProperty("instruments")]
        public InstrumentFilter Instruments { get; set; }

        [JsonProperty("recipients")]
        public string[] Recipients { get; set; }

        [JsonProperty("states")]
        public string[] States { get; set; }
    }
}
