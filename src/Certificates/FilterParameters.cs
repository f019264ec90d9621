/*
 * Narrows a certificate query to one party, sent as the JSON field party.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class FilterParameters
    {
        [JsonProperty("party")]
        public string PartyId { get; set; }
    }
}
