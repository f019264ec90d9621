/*
 * Request body that wraps a back-office account for a roles update.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class UpdateBackRolesRequest
    {
        [JsonProperty("account")]
        public BackOfficerAccountContract Account { get; set; }
    }
}
