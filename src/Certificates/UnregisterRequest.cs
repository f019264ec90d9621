/*
 * Names the certificate to unregister by its integer id.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class UnregisterRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
