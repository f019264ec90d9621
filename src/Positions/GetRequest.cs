/*
 * Request body naming one position by its integer id.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    public sealed class GetRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
