/*
 * Says whether an action belongs to the caller's own party or to the counterparty. JSON carries
 * these as MY_PARTY or CONTER_PARTY.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum WhoseAction
    {
        [EnumMember(Value = "MY_PARTY")]
        MyParty,

        [EnumMember(Value = "CONTER_PARTY")]
        ConterParty
    }
}
