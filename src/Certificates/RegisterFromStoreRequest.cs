using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Certificates
{
    /// <summary>
    /// Registers a certificate by thumbprint rather than by content.
    /// </summary>
    internal sealed class RegisterFromStoreRequest
    {
        [JsonProperty("party")]
        public string PartyId { get; set; }

        [JsonProperty("thumbprint")]
        public string Thumbprint { get; set; }
    }
}
