/*
 * Three back-office rights flags, for reconciliation, visa and final signing, sent under short
 * JSON names such as "vise" and "sign".
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class RoleBackOfficeRightsContract
    {
        [UsedImplicitly]
        [JsonProperty("reconciliate")]
        public bool AccessToReconciliate { get; set; }

        [UsedImplicitly]
        [JsonProperty("vise")]
        public bool RightToVise { get; set; }

        [UsedImplicitly]
        [JsonProperty("sign")]
        public bool RightToFinalSign { get; set; }
    }
}
