/*
 * Registers a certificate for a party, passing the certificate itself as a string under the key
 * certificate.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class RegisterRequest
    {
        [JsonProperty("party")]
        public string PartyId { get; set; }

        [JsonProperty("certificate")]
        public string Certificate { get; set; }
    }
}
