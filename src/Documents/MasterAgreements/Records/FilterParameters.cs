/*
 * Optional criteria for filtering registered master agreements by instrument, parties and states;
 * each is marked CanBeNull, so callers may leave any unset.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MasterAgreements.Records
{
    public sealed class FilterParameters
    {
        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("instruments")]
        public InstrumentFilter Instruments { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("parties")]
        public string[] Parties { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("states")]
        public string[] States { get; set; }
    }
}
