/*
 * Response bodies that the document operations read back from JSON. Most derive from
 * DocumentResponse<T>, which holds the document acted on, read as contract type T. The create,
 * update and validate responses add a validation error set. The copy, match, start-amend,
 * restart-amend and start-termination responses add a second document, whose contract type is its
 * own type parameter. CompareRevisionsResponse, DestroyDocumentResponse and
 * HistoryDocumentResponse derive directly from Response and have no document field.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.Documents.Extensions
{
    // Responses of the document operations (DocumentApiFacade).

    /// <summary>
    /// The document acted on, under "document"; the responses below add what else comes back.
    /// </summary>
    public abstract class DocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        /// <summary>
        /// The type argument chooses the class that the JSON under document is read into; the
        /// constraint keeps it a BaseDocumentContract.
        /// </summary>
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    /// <summary>
    /// The empty subclasses from here to CancelDocumentTerminationResponse give each operation its
    /// own return type while all of them read the same single document field.
    /// </summary>
    public sealed class GetDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class AcceptDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class CancelDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class CancelAmendDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class DeleteDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class LockDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class ReplyDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class RestoreDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class SendDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class SignDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class UnlockDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class ViseDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class ApplyTemplateResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class CancelDocumentTerminationResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
    }

    public sealed class CreateDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
        /// <summary>
        /// Read from errors, which sits beside document in the same response object.
        /// </summary>
        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }

    public sealed class UpdateDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }

    public sealed class ValidateDocumentResponse<T> : DocumentResponse<T>
        where T : BaseDocumentContract
    {
        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }

    /// <summary>
    /// The two type parameters let the copy be read as a different contract type from the source:
    /// CopyDocumentResponse&lt;A, B&gt; reads document as A and copy as B.
    /// </summary>
    public sealed class CopyDocumentResponse<T, TCopy> : DocumentResponse<T>
        where T : BaseDocumentContract
        where TCopy : BaseDocumentContract
    {
        [JsonProperty("copy")]
        public TCopy Copy { get; set; }
    }

    /// <summary>
    /// Like the copy response, but the second document comes under incoming and is read as
    /// TIncoming.
    /// </summary>
    public sealed class MatchDocumentResponse<T, TIncoming> : DocumentResponse<T>
        where T : BaseDocumentContract
        where TIncoming : BaseDocumentContract
    {
        [JsonProperty("incoming")]
        public TIncoming Incoming { get; set; }
    }

    /// <summary>
    /// Same shape and amendment key as RestartAmendDocumentResponse; only the type differs.
    /// </summary>
    public sealed class StartAmendDocumentResponse<T, TAmendment> : DocumentResponse<T>
        where T : BaseDocumentContract
        where TAmendment : BaseDocumentContract
    {
        [JsonProperty("amendment")]
        public TAmendment Amendment { get; set; }
    }

    public sealed class RestartAmendDocumentResponse<T, TAmendment> : DocumentResponse<T>
        where T : BaseDocumentContract
        where TAmendment : BaseDocumentContract
    {
        [JsonProperty("amendment")]
        public TAmendment Amendment { get; set; }
    }

    public sealed class StartTerminationDocumentResponse<T, TTermination> : DocumentResponse<T>
        where T : BaseDocumentContract
        where TTermination : BaseDocumentContract
    {
        /// <summary>
        /// The new termination document is read as its own type, apart from the document it
        /// terminates.
        /// </summary>
        [JsonProperty("termination")]
        public TTermination Termination { get; set; }
    }

    /// <summary>
    /// The two revisions asked, in the order asked.
    /// </summary>
    public sealed class CompareRevisionsResponse<T> : Response
        where T : BaseDocumentContract
    {
        /// <summary>
        /// Both revisions share the single contract type T, unlike the two-parameter responses
        /// above.
        /// </summary>
        [JsonProperty("revision1")]
        public T Revision1 { get; set; }

        [JsonProperty("revision2")]
        public T Revision2 { get; set; }
    }

    /// <summary>
    /// Returns no document at all, unlike DeleteDocumentResponse, which returns one under document.
    /// </summary>
    public sealed class DestroyDocumentResponse : Response
    {
    }

    /// <summary>
    /// The state of each revision of the document, keyed by revision.
    /// </summary>
    public sealed class HistoryDocumentResponse : Response
    {
        /// <summary>
        /// JSON object keys are strings, so Newtonsoft converts each one to an int revision number;
        /// for example, the key "3" becomes Revisions[3].
        /// </summary>
        [JsonProperty("revisions")]
        public System.Collections.Generic.Dictionary<int, DocumentStateContract> Revisions { get; set; }
    }
}
