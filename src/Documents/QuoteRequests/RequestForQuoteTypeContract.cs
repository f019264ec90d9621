using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Documents.QuoteRequests
{
    /// <summary>
    /// Numbering starts at 1, so default(RequestForQuoteTypeContract) is 0, which matches no
    /// member. Both (3) equals Buy | Sell numerically.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum RequestForQuoteTypeContract
    {
        /// <summary>
        /// На покупку (требуется котировка цены предложения)
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "BID")]
        Buy = 1,

        /// <summary>
        /// На продажу (требуется котировка цены спроса) 
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "ASK")]
        Sell = 2,

        /// <summary>
        /// Котировка как на покупку, так и на продажу
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "BOTH")]
        Both = 3,
    }
}
