/*
 * Request body naming a single certificate by its integer id.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class GetRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
