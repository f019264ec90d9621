using System.Diagnostics;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Validation
{
    /// <summary>
    /// Error bound to one node of the document's XML.
    /// </summary>
    [DebuggerDisplay("{XPath} {Code}")]
    public sealed class XmlValidationError : ValidationError
    {
        [JsonProperty("xpath")]
        public string XPath { get; set; }
    }
}
