/*
 * The base validation error: a code sent under the JSON key "error" and an optional localized
 * message under "message". The parameterless constructor leaves both null, and the other
 * constructor sets both, with the message defaulting to null.
 */
using System.Diagnostics;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Validation
{
    public class ValidationError
    {
        [UsedImplicitly]
        [DebuggerStepThrough]
        public ValidationError()
        {
        }

        [UsedImplicitly]
        [DebuggerStepThrough]
        public ValidationError(string code, LocalizedText message = null)
        {
            Code = code;
            Message = message;
        }

        [JsonProperty("error")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public LocalizedText Message { get; set; }
    }
}
