/*
 * Holds a flat array of field errors under the JSON key messages. Merge joins two sets with
 * Concat, which keeps duplicates, unlike the Union used by the document error set.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Validation
{
    public sealed class FieldValidationErrorSet
    {
        public FieldValidationErrorSet()
        {
        }

        /// <summary>
        /// The params array is stored as given, so an array passed in is shared with the caller.
        /// </summary>
        public FieldValidationErrorSet(params FieldValidationError[] errors)
        {
            Messages = errors;
        }

        public FieldValidationErrorSet(IEnumerable<FieldValidationError> errors)
            : this(errors.ToArray())
        {
        }

        /// <summary>
        /// Messages is null here, which HasAny treats as no errors. Merge recognizes this instance
        /// by reference.
        /// </summary>
        public static readonly FieldValidationErrorSet Empty = new FieldValidationErrorSet();

        [PublicAPI]
        [JsonProperty("messages")]
        public FieldValidationError[] Messages { get; set; }

        [PublicAPI]
        [JsonProperty("hasAny")]
        public bool HasAny =>
            Messages != null && Messages.Length > 0;

        /// <summary>
        /// Example: x = [F1] and y = [F1, F2] merge to [F1, F1, F2].
        /// </summary>
        public static FieldValidationErrorSet Merge(FieldValidationErrorSet x, FieldValidationErrorSet y)
        {
            if (x == null && y == null)
                return Empty;
            if (x == null || x == Empty)
                return y;
            if (y == null || y == Empty)
                return x;

            return new FieldValidationErrorSet(x.Messages.Concat(y.Messages));
        }
    }
}
