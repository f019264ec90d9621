using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.Documents.Extensions
{
    // Responses of the document operations (DocumentApiFacade): the document acted on under
    // "document", and the second document where the operation makes or names one.

    public sealed class GetDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class AcceptDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class CancelDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class CancelAmendDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class DeleteDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class LockDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class ReplyDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class RestoreDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class SendDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class SignDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class UnlockDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class ViseDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class ApplyTemplateResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class CancelDocumentTerminationResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class CreateDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }

    public sealed class UpdateDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }

    public sealed class ValidateDocumentResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }

    /// <summary>
    /// The two revisions asked, in the order asked.
    /// </summary>
    public sealed class CompareRevisionsResponse<T> : Response
        where T : BaseDocumentContract
    {
        [JsonProperty("revision1")]
        public T Revision1 { get; set; }

        [JsonProperty("revision2")]
        public T Revision2 { get; set; }
    }

    public sealed class CopyDocumentResponse<T, TCopy> : Response
        where T : BaseDocumentContract
        where TCopy : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("copy")]
        public TCopy Copy { get; set; }
    }

    public sealed class MatchDocumentResponse<T, TIncoming> : Response
        where T : BaseDocumentContract
        where TIncoming : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("incoming")]
        public TIncoming Incoming { get; set; }
    }

    public sealed class StartAmendDocumentResponse<T, TAmendment> : Response
        where T : BaseDocumentContract
        where TAmendment : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("amendment")]
        public TAmendment Amendment { get; set; }
    }

    public sealed class RestartAmendDocumentResponse<T, TAmendment> : Response
        where T : BaseDocumentContract
        where TAmendment : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("amendment")]
        public TAmendment Amendment { get; set; }
    }

    public sealed class StartTerminationDocumentResponse<T, TTermination> : Response
        where T : BaseDocumentContract
        where TTermination : BaseDocumentContract
    {
        [JsonProperty("document")]
        public T Document { get; set; }

        [JsonProperty("termination")]
        public TTermination Termination { get; set; }
    }

    public sealed class DestroyDocumentResponse : Response
    {
    }

    /// <summary>
    /// The state of each revision of the document, keyed by revision.
    /// </summary>
    public sealed class HistoryDocumentResponse : Response
    {
        [JsonProperty("revisions")]
        public System.Collections.Generic.Dictionary<int, DocumentStateContract> Revisions { get; set; }
    }
}
