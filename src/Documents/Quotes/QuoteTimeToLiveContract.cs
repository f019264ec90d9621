/*
 * How long a quote stays valid: until cancelled, or until a point in time. JSON carries these as
 * GTC and GTD.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Documents.Quotes
{
    /// <summary>
    /// Values are implicit, so GoodTillCancelled is 0, the default of the type.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [PublicAPI]
    public enum QuoteTimeToLiveContract
    {
        /// <summary>
        /// Действительна до отмены
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "GTC")]
        GoodTillCancelled,
        /// <summary>
        /// Действительна до момента времени
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "GTD")]
        GoodTillDate
    }
}
