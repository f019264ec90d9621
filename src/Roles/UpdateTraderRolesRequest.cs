/*
 * Request body that wraps a trader account for a roles update.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class UpdateTraderRolesRequest
    {
        [JsonProperty("account")]
        public TraderAccountContract Account { get; set; }
    }
}
