/*
 * Adds the name of the failing field, read from the JSON key "field", to a validation error, and
 * prints it as [Field] Code 'message'.
 */
using System.Diagnostics;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Validation
{
    [DebuggerDisplay("{Field} {Code}")]
    public sealed class FieldValidationError : ValidationError
    {
        [JsonProperty("field")]
        public string Field { get; set; }

        public override string ToString() =>
            $"[{Field}] {Code} '{Message.En}'";
    }
}
