/*
 * Criteria for filtering master agreement drafts by instrument, parties, states, amendment status
 * and who is to sign; each field can be null.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MasterAgreements.Drafts
{
    [UsedImplicitly]
    public sealed class FilterParameters
    {
        [JsonProperty("instruments")]
        public InstrumentFilter Instruments { get; set; }

        [JsonProperty("parties")]
        public string[] Parties { get; set; }

        [JsonProperty("states")]
        public string[] States { get; set; }

        /// <summary>
        /// Nullable, so null and false are distinct values for the "amendments" key.
        /// </summary>
        [JsonProperty("amendments")]
        public bool? AmendmentsOnly { get; set; }

        [JsonProperty("whoSign")]
        public WhoseAction? WhoSign { get; set; }
    }
}
