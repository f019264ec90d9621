/*
 * A trader's role within one market sector: the instrument classes it covers and whether the
 * account trades there.
 */
using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class TraderRoleContract
    {
        [JsonProperty("marketSector")]
        public String MarketSectorId { get; set; }

        [JsonProperty("instrumentClasses")]
        public String[] InstrumentClasses { get; set; }

        [JsonProperty("isTrader")]
        public bool IsTrader { get; set; }
    }
}
