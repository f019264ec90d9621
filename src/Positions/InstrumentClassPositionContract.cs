/*
 * Position variant marked with the polymorphic name "InstrumentClassPosition", whose constructor
 * sets Type to InstrumentClass.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    [PolymorphicJsonType("InstrumentClassPosition")]
    public sealed class InstrumentClassPositionContract : PositionContract
    {
        public InstrumentClassPositionContract()
        {
            Type = PositionTypeContract.InstrumentClass;
        }

        /// <summary>
        /// The JSON key is "class", not the property name.
        /// </summary>
        [JsonProperty("class")]
        public string InstrumentClassId { get; set; }
    }
}
