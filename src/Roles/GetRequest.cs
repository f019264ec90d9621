/*
 * Request body naming an account, sent as "accountId" although the property is named Id.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class GetRequest
    {
        [JsonProperty("accountId")]
        public int Id { get; set; }
    }
}
