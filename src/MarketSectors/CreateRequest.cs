using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.MarketSectors
{
    /// <summary>
    /// Wraps the market sector under "marketSector" for the create call.
    /// </summary>
    internal sealed class CreateRequest
    {

        [JsonProperty("marketSector")]
        public MarketSectorContract MarketSector { get; set; }

    }
}
