/*
 * Account kind and account state enums. Through StringEnumConverter and EnumMember, JSON carries
 * them as their upper-case names, such as TRADER or BLOCKED, rather than as integers.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Accounts
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AccountKindContract
    {
        [UsedImplicitly, EnumMember(Value = "ADMIN")]
        Admin,

        [UsedImplicitly, EnumMember(Value = "TRADER")]
        Trader,

        [UsedImplicitly, EnumMember(Value = "BACKOFFICER")]
        BackOfficer,

        /// <summary>
        /// Системная учетная запись
        /// </summary>
        [UsedImplicitly, EnumMember(Value = "SYSADMIN")]
        SysAdmin
    }


    /// <summary>
    /// The Banned, Deleted and Blocked names match AccountsApi's ban, delete and block endpoints.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AccountStateContract
    {
        [UsedImplicitly, EnumMember(Value = "ACTIVE")]
        Active,

        [UsedImplicitly, EnumMember(Value = "BANNED")]
        Banned,

        [UsedImplicitly, EnumMember(Value = "DELETED")]
        Deleted,

        [UsedImplicitly, EnumMember(Value = "BLOCKED")]
        Blocked
    }
}
