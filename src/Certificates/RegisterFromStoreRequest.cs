using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Certificates
{
    /// <summary>
    /// Names a certificate by thumbprint rather than by content: registers it, or narrows the store
    /// listing to it and the party.
    /// </summary>
    internal sealed class RegisterFromStoreRequest
    {
        [JsonProperty("party")]
        public string PartyId { get; set; }

        [JsonProperty("thumbprint")]
        public string Thumbprint { get; set; }
    }
}
