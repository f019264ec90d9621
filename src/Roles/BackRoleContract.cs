/*
 * Rights of a back-office account within one market sector, identified by the sector id string:
 * template and negotiation access, visa and final signing, and cancelling trades.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class BackRoleContract
    {

        [JsonProperty("marketSector")]
        public string MarketSectorId { get; set; }

        [JsonProperty("accessToTemplates")]
        public bool AccessToTemplates { get; set; }

        [JsonProperty("accessToNegotiation")]
        public bool AccessToNegotiation { get; set; }

        [JsonProperty("rightToVise")]
        public bool RightToVise { get; set; }

        [JsonProperty("rightToFinalSign")]
        public bool RightToFinalSign { get; set; }

        /// <summary>
        /// Cancel rights are split by whether the trade is already signed.
        /// </summary>
        [JsonProperty("rightToCancelNotSignedTrades")]
        public bool RightToCancelNotSignedTrades { get; set; }

        [JsonProperty("rightToCancelSignedTrades")]
        public bool RightToCancelSignedTrades { get; set; }

    }
}
