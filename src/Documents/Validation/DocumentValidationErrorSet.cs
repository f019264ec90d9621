/*
 * Groups the validation errors for one document into an optional document-level error, an array of
 * field errors, an array of XML errors and optional XML text. The main constructor sorts a flat
 * sequence of errors by runtime type. The JSON constructor and Merge both rebuild a flat sequence
 * and pass it through that constructor. Print turns a set into readable lines.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Validation
{
    public sealed class DocumentValidationErrorSet
    {
        public DocumentValidationErrorSet()
        {
        }

        /// <summary>
        /// XmlValidationError is tested before FieldValidationError. Anything else, including a
        /// null element, becomes the document error, and a later one replaces an earlier one.
        /// Example: [E1, F1, E2, null] gives fieldErrors [F1] and no document error, because the
        /// null comes last.
        /// </summary>
        public DocumentValidationErrorSet(IEnumerable<ValidationError> errors, string xml = "")
        {
            var fieldErrors = new List<FieldValidationError>();
            var xmlErrors = new List<XmlValidationError>();
            foreach (var error in errors)
            {
                if (error is XmlValidationError xmlError)
                    xmlErrors.Add(xmlError);
                else if (error is FieldValidationError fieldError)
                    fieldErrors.Add(fieldError);
                else
                    documentError = error;
            }

            this.fieldErrors = fieldErrors.ToArray();
            this.xmlErrors = xmlErrors.ToArray();
            this.xml = xml;
            // Non-empty XML is parsed and written back by XDocument, which indents it and leaves
            // out any declaration. Text that is not well-formed XML throws here. An empty or null
            // argument is stored as given.
            if (!string.IsNullOrEmpty(this.xml))
                this.xml = XDocument.Parse(xml).ToString();
        }

        /// <summary>
        /// Reads a set from JSON by the keys of its properties; a missing list reads as empty.
        /// </summary>
        [JsonConstructor]
        private DocumentValidationErrorSet(ValidationError documentError, FieldValidationError[] fieldErrors, XmlValidationError[] xmlErrors, string xml)
            : this(new[] { documentError }.Concat(fieldErrors ?? new FieldValidationError[0]).Concat(xmlErrors ?? new XmlValidationError[0]), xml)
        {
        }

        /// <summary>
        /// A shared instance with no errors and empty XML. Merge recognizes it by reference.
        /// </summary>
        public static readonly DocumentValidationErrorSet Empty = new DocumentValidationErrorSet(new ValidationError[0]);

        [PublicAPI]
        [JsonProperty("documentError")]
        [CanBeNull]
        public ValidationError DocumentError => documentError;

        [PublicAPI]
        [JsonProperty("fieldErrors")]
        public FieldValidationError[] FieldErrors => fieldErrors;

        [PublicAPI]
        [JsonProperty("xmlErrors")]
        public XmlValidationError[] XmlErrors => xmlErrors;

        [PublicAPI]
        [JsonProperty("xml")]
        public string Xml => xml;

        /// <summary>
        /// The XML text alone does not count as an error.
        /// </summary>
        [PublicAPI]
        [JsonProperty("hasAny")]
        public bool HasAny => documentError != null || fieldErrors.Length != 0 || xmlErrors.Length != 0;

        public string Print() =>
            string.Join("\n", PrintIterator());

        /// <summary>
        /// When one side is null or the shared Empty, the other side is returned as is. Otherwise
        /// y's document error wins over x's, Union keeps the same instance only once, and the
        /// result has no XML text. Example: x = {A; F1} and y = {none; F1, F2} give A with F1 and
        /// F2.
        /// </summary>
        public static DocumentValidationErrorSet Merge(DocumentValidationErrorSet x, DocumentValidationErrorSet y)
        {
            if (x == null && y == null)
                return Empty;
            if (x == null || x == Empty)
                return y;
            if (y == null || y == Empty)
                return x;

            return new DocumentValidationErrorSet(
                new ValidationError[] { y.DocumentError ?? x.DocumentError }
                    .Union(x.fieldErrors)
                    .Union(y.fieldErrors)
                    .Union(x.xmlErrors)
                    .Union(y.xmlErrors)
            );
        }

        /// <summary>
        /// Yields the document line first, then field lines, then XML lines. Print joins them with
        /// "\n", so an empty set prints an empty string.
        /// </summary>
        private IEnumerable<string> PrintIterator()
        {
            if (documentError != null)
                yield return string.Format("[DOCUMENT] '{0}' '{1}'", documentError.Code, documentError.Message.En);

            foreach (var fieldError in fieldErrors)
                yield return string.Format("[FIELD] '{0}': '{1}' '{2}'", fieldError.Field, fieldError.Code, fieldError.Message.En);

            foreach (var xmlError in xmlErrors)
                yield return string.Format("[XML] '{0}': '{1}' '{2}'", xmlError.XPath, xmlError.Code, xmlError.Message.En);
        }

        /// <summary>
        /// Readonly and set only in the constructors. The array properties return these arrays
        /// directly, so callers can still change their elements.
        /// </summary>
        [CanBeNull]
        private readonly ValidationError documentError;

        [NotNull]
        private readonly FieldValidationError[] fieldErrors;

        [NotNull]
        private readonly XmlValidationError[] xmlErrors;

        [CanBeNull]
        private readonly string xml;
    }
}
