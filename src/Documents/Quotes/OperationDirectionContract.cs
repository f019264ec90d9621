/*
 * Trade direction whose underlying integer is -1 for Sell, 0 for None and +1 for Buy, so the sign
 * of the integer gives the direction. JSON carries the names instead.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Documents.Quotes
{
    [JsonConverter(typeof(StringEnumConverter))]
    [PublicAPI]
    public enum OperationDirectionContract
    {
        [UsedImplicitly, EnumMember(Value = "NONE")]
        None = 0,

        /// <summary>
        /// Продажа бумаги
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "SELL")]
        Sell = -1,

        /// <summary>
        /// Покупка бумаги
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "BUY")]
        Buy = 1
    }
}
