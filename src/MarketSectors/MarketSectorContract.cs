/*
 * Two JSON shapes for a market sector: a reduced one with only id and localized name, used inside
 * LimitContract, and a full one adding flags for active state, market data and cross trades.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.MarketSectors
{
    public class MarketSectorReducedContract
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public LocalizedText Name { get; set; }
    }

    public sealed class MarketSectorContract
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public LocalizedText Name { get; set; }

        [JsonProperty("isActive")]
        public bool IsActive { get; set; }

        [JsonProperty("enableMarketData")]
        public bool EnableMarketData { get; set; }

        [JsonProperty("enableForCrossTrades")]
        public bool EnableForCrossTrades { get; set; }
    }
}
