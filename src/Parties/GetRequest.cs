/*
 * Request holding one identifier, written to JSON as "id"; the parameterless constructor leaves Id
 * null until it is assigned.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class GetRequest
    {
        public GetRequest()
        {
        }

        public GetRequest(string id)
        {
            Id = id;
        }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
