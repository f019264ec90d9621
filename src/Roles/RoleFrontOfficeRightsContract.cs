/*
 * Three front-office access flags, for quotes, requests for quotes and trade history, sent as
 * "quotes", "rfq" and "tradeHistory".
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class RoleFrontOfficeRightsContract
    {
        [UsedImplicitly]
        [JsonProperty("quotes")]
        public bool AccessToQuotes { get; set; }

        [UsedImplicitly]
        [JsonProperty("rfq")]
        public bool AccessToRequestsForQuotes { get; set; }

        [UsedImplicitly]
        [JsonProperty("tradeHistory")]
        public bool AccessToTradeHistory { get; set; }
    }
}
