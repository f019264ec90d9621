/*
 * Names one counterparty by its integer id; it is also the body for delete and restore.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class GetRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
