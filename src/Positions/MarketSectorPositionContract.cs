/*
 * Position variant marked with the polymorphic name "MarketSectorPosition", whose constructor sets
 * Type to MarketSector.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    [PolymorphicJsonType("MarketSectorPosition")]
    public sealed class MarketSectorPositionContract : PositionContract
    {
        public MarketSectorPositionContract()
        {
            Type = PositionTypeContract.MarketSector;
        }

        /// <summary>
        /// Serialized under the key "marketSector".
        /// </summary>
        [JsonProperty("marketSector")]
        public string MarketSectorId { get; set; }
    }
}
