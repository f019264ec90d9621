/*
 * Trader account with its id, three view rights for limits, positions and master agreements, and
 * its trader roles.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class TraderAccountContract
    {

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("rightToViewLimits")]
        public bool RightToViewLimits { get; set; }

        [JsonProperty("rightToViewPositions")]
        public bool RightToViewPositions { get; set; }

        [JsonProperty("rightToViewMasterAgreements")]
        public bool RightToViewMasterAgreements { get; set; }

        /// <summary>
        /// Each entry is a TraderRoleContract scoped to one market sector id.
        /// </summary>
        [JsonProperty("roles")]
        public TraderRoleContract[] Roles { get; set; }

    }
}
