/*
 * Position variant marked with the polymorphic name "TradePosition", whose constructor sets Type
 * to Trade.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    [PolymorphicJsonType("TradePosition")]
    public sealed class TradePositionContract : PositionContract
    {
        public TradePositionContract()
        {
            Type = PositionTypeContract.Trade;
        }

        /// <summary>
        /// Serialized under the key "trade".
        /// </summary>
        [JsonProperty("trade")]
        public string TradeId { get; set; }
    }
}
