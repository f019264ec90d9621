using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Documents
{
    /// <summary>
    /// <para>Режим включения документа при создании документа на базе.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [PublicAPI]
    public enum ContentInclusionMode
    {
        /// <summary>
        /// Не включать документ на базе
        /// </summary>
        [EnumMember(Value = "NONE")]
        None,

        /// <summary>
        /// Включить как подписанный документ на базе
        /// </summary>
        [EnumMember(Value = "SIGNED_DOCUMENT")]
        SignedDocument,

        /// <summary>
        /// Включить как не подписанный документ
        /// </summary>
        [EnumMember(Value = "DOCUMENT")]
        Document,

        /// <summary>
        /// Включить внутренности документа
        /// </summary>
        [EnumMember(Value = "DOCUMENT_INTERNALS")]
        DocumentInternals
    }
}
