using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Parties
{
    /// <summary>
    /// Any is 0, so it is the default value.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PartySearchScope
    {
        /// <summary>
        /// Не задана. 
        /// </summary>
        [EnumMember(Value = "ANY")]
        Any,

        /// <summary>
        /// Идентификатор организации
        /// </summary>
        [EnumMember(Value = "ID")]
        Id,

        /// <summary>
        /// Код организации.
        /// </summary>
        [EnumMember(Value = "CODE")]
        Code,

        /// <summary>
        /// Имя организации
        /// </summary>
        [EnumMember(Value = "NAME")]
        Name
    }
}
