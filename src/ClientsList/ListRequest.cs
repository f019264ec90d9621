/*
 * A single flag, sent as includeInactive, that states whether inactive counterparties are
 * requested.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class ListRequest
    {
        [JsonProperty("includeInactive")]
        public bool IncludeInactive { get; set; }
    }
}
