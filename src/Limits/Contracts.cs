/*
 * Limit kinds and the side of trading that a limit covers, both carried in JSON by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Limits
{
    /// <summary>
    /// No member is 0, so default(LimitType) matches none of these names.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LimitType
    {
        [EnumMember(Value = "COMMON")]
        Common = 0x01,

        [EnumMember(Value = "SECTOR")]
        Sector = 0x02,

        [EnumMember(Value = "CLASS")]
        Class = 0x03
    }


    /// <summary>
    /// Everything is 0 and is therefore the default value.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LimitOperationType
    {
        [EnumMember(Value = "EVERYTHING")]
        Everything = 0,

        [EnumMember(Value = "BUY")]
        Buy = 1,

        [EnumMember(Value = "SELL")]
        Sell = 2
    }
}
