using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Positions
{
    /// <summary>
    /// Ordered from a single trade up to aggregate positions, with values 0 to 4 following that
    /// order.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PositionTypeContract
    {
        /// <summary>
        /// Разбивка в пределах одного трейда.
        /// </summary>
        [EnumMember(Value = "TRADE")]
        Trade = 0,

        /// <summary>
        /// В разрезе бумаг
        /// </summary>
        [EnumMember(Value = "INSTRUMENT")]
        Instrument = 1,

        /// <summary>
        /// В разрезе классов бумаг
        /// </summary>
        [EnumMember(Value = "INSTRUMENT_CLASS")]
        InstrumentClass = 2,

        /// <summary>
        /// В разрезе секторов
        /// </summary>
        [EnumMember(Value = "MARKET_SECTOR")]
        MarketSector = 3,

        /// <summary>
        /// Обобщенные позиции.
        /// </summary>
        [EnumMember(Value = "AGGREGATE")]
        Aggregate = 4
    }
}
