/*
 * Back-office account with its id, two account-wide rights and a list of per-market-sector roles;
 * RolesApi reads and writes it.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class BackOfficerAccountContract
    {

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("rightToEditLimits")]
        public bool RightToEditLimits { get; set; }

        [JsonProperty("accessToMasterAgreements")]
        public bool AccessToMasterAgreements { get; set; }

        [JsonProperty("roles")]
        public BackRoleContract[] Roles { get; set; }

    }
}
