/*
 * Position variant marked with the polymorphic name "InstrumentPosition", whose constructor sets
 * Type to Instrument.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    [PolymorphicJsonType("InstrumentPosition")]
    public sealed class InstrumentPositionContract : PositionContract
    {
        public InstrumentPositionContract()
        {
            Type = PositionTypeContract.Instrument;
        }

        /// <summary>
        /// Serialized under the key "instrument".
        /// </summary>
        [JsonProperty("instrument")]
        public string InstrumentId { get; set; }
    }
}
