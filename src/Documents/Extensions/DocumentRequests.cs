/*
 * Request bodies that the document operations send as JSON. Most of them derive from
 * DocumentRevisionRequest, which names the document by id and its revision by rev, and add at most
 * one or two fields, such as a template id, a signature, a second document or a document body of
 * generic type T. GetDocumentRequest, CompareRevisionsRequest and CreateDocumentRequest<T> stand
 * alone: the first has an optional revision, the second has two revisions, and the last has only a
 * document with no id or revision. Each class can be built empty and filled property by property,
 * or built in one step from its arguments.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Extensions
{
    // Request bodies of the document operations (DocumentApiFacade), in the pattern of
    // HistoryDocumentRequest: a parameterless constructor for JSON and one taking the arguments.

    /// <summary>
    /// Names the document and the revision that an operation acts on.
    /// </summary>
    public abstract class DocumentRevisionRequest
    {
        /// <summary>
        /// Leaves Id null and Rev zero. The parameterless constructors of the derived classes call
        /// it, so a body can be filled from JSON one property at a time.
        /// </summary>
        protected DocumentRevisionRequest()
        {
        }

        protected DocumentRevisionRequest(string id, int rev)
        {
            Id = id;
            Rev = rev;
        }

        /// <summary>
        /// The JsonProperty names fix the keys sent on the wire, so renaming a C# property does not
        /// change the JSON.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// A plain int, so every request of this family sends a revision; one never set goes out as
        /// 0.
        /// </summary>
        [JsonProperty("rev")]
        public int Rev { get; set; }
    }

    /// <summary>
    /// A null revision leaves the choice of revision to the server.
    /// </summary>
    public sealed class GetDocumentRequest
    {
        public GetDocumentRequest()
        {
        }

        public GetDocumentRequest(string id, int? rev, ContentInclusionMode includeContent)
        {
            Id = id;
            Rev = rev;
            IncludeContent = includeContent;
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Declared int? rather than int, so this class could not reuse DocumentRevisionRequest's
        /// Rev property.
        /// </summary>
        [JsonProperty("rev")]
        public int? Rev { get; set; }

        [JsonProperty("includeContent")]
        public ContentInclusionMode IncludeContent { get; set; }
    }

    /// <summary>
    /// From here through CancelDocumentTerminationRequest no class adds a field. Each one
    /// serializes to just id and rev, and only its type tells the operations apart.
    /// </summary>
    public sealed class AcceptDocumentRequest : DocumentRevisionRequest
    {
        public AcceptDocumentRequest()
        {
        }

        /// <summary>
        /// Hands both values to the base constructor, which sets them; the parameterless
        /// constructor above leaves them to the JSON reader.
        /// </summary>
        public AcceptDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class CancelDocumentRequest : DocumentRevisionRequest
    {
        public CancelDocumentRequest()
        {
        }

        public CancelDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class CancelAmendDocumentRequest : DocumentRevisionRequest
    {
        public CancelAmendDocumentRequest()
        {
        }

        public CancelAmendDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class CopyDocumentRequest : DocumentRevisionRequest
    {
        public CopyDocumentRequest()
        {
        }

        public CopyDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class DeleteDocumentRequest : DocumentRevisionRequest
    {
        public DeleteDocumentRequest()
        {
        }

        public DeleteDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class DestroyDocumentRequest : DocumentRevisionRequest
    {
        public DestroyDocumentRequest()
        {
        }

        public DestroyDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class LockDocumentRequest : DocumentRevisionRequest
    {
        public LockDocumentRequest()
        {
        }

        public LockDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class ReplyDocumentRequest : DocumentRevisionRequest
    {
        public ReplyDocumentRequest()
        {
        }

        public ReplyDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class RestartAmendDocumentRequest : DocumentRevisionRequest
    {
        public RestartAmendDocumentRequest()
        {
        }

        public RestartAmendDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class RestoreDocumentRequest : DocumentRevisionRequest
    {
        public RestoreDocumentRequest()
        {
        }

        public RestoreDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class SendDocumentRequest : DocumentRevisionRequest
    {
        public SendDocumentRequest()
        {
        }

        public SendDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class StartAmendDocumentRequest : DocumentRevisionRequest
    {
        public StartAmendDocumentRequest()
        {
        }

        public StartAmendDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class StartTerminationDocumentRequest : DocumentRevisionRequest
    {
        public StartTerminationDocumentRequest()
        {
        }

        public StartTerminationDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class UnlockDocumentRequest : DocumentRevisionRequest
    {
        public UnlockDocumentRequest()
        {
        }

        public UnlockDocumentRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class CancelDocumentTerminationRequest : DocumentRevisionRequest
    {
        public CancelDocumentTerminationRequest()
        {
        }

        public CancelDocumentTerminationRequest(string id, int rev) : base(id, rev)
        {
        }
    }

    public sealed class ApplyTemplateRequest : DocumentRevisionRequest
    {
        public ApplyTemplateRequest()
        {
        }

        /// <summary>
        /// templateId sits beside id and rev in the same flat object, so ("d1", 3, "t7") sends the
        /// keys id, rev and templateId with those values.
        /// </summary>
        public ApplyTemplateRequest(string id, int rev, string templateId) : base(id, rev)
        {
            TemplateId = templateId;
        }

        [JsonProperty("templateId")]
        public string TemplateId { get; set; }
    }

    /// <summary>
    /// Not a DocumentRevisionRequest: it names two revisions of one document as rev1 and rev2 and
    /// has no rev key.
    /// </summary>
    public sealed class CompareRevisionsRequest
    {
        public CompareRevisionsRequest()
        {
        }

        /// <summary>
        /// For ("d1", 2, 5), rev1 is 2 and rev2 is 5. Nothing here checks their order or that they
        /// differ.
        /// </summary>
        public CompareRevisionsRequest(string id, int rev1, int rev2)
        {
            Id = id;
            Rev1 = rev1;
            Rev2 = rev2;
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("rev1")]
        public int Rev1 { get; set; }

        [JsonProperty("rev2")]
        public int Rev2 { get; set; }
    }

    public sealed class MatchDocumentRequest : DocumentRevisionRequest
    {
        public MatchDocumentRequest()
        {
        }

        /// <summary>
        /// The base id and rev name the document acted on, while incomingId and incomingRev name a
        /// second one. MatchDocumentResponse returns that second document under incoming.
        /// </summary>
        public MatchDocumentRequest(string id, int rev, string incomingId, int incomingRev) : base(id, rev)
        {
            IncomingId = incomingId;
            IncomingRev = incomingRev;
        }

        [JsonProperty("incomingId")]
        public string IncomingId { get; set; }

        [JsonProperty("incomingRev")]
        public int IncomingRev { get; set; }
    }

    public sealed class SignDocumentRequest : DocumentRevisionRequest
    {
        public SignDocumentRequest()
        {
        }

        /// <summary>
        /// The signature is passed through as given; this class neither checks nor encodes it.
        /// </summary>
        public SignDocumentRequest(string id, int rev, string signature) : base(id, rev)
        {
            Signature = signature;
        }

        [JsonProperty("signature")]
        public string Signature { get; set; }
    }

    public sealed class ViseDocumentRequest : DocumentRevisionRequest
    {
        public ViseDocumentRequest()
        {
        }

        /// <summary>
        /// Same shape and keys as SignDocumentRequest; only the type differs.
        /// </summary>
        public ViseDocumentRequest(string id, int rev, string signature) : base(id, rev)
        {
            Signature = signature;
        }

        [JsonProperty("signature")]
        public string Signature { get; set; }
    }

    /// <summary>
    /// The only body in this file with neither an id nor a revision; it carries only the document.
    /// </summary>
    public sealed class CreateDocumentRequest<T>
    {
        public CreateDocumentRequest()
        {
        }

        public CreateDocumentRequest(T document)
        {
            Document = document;
        }

        /// <summary>
        /// Serialized as a nested object under document, in whatever shape the caller's type T has.
        /// </summary>
        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class UpdateDocumentRequest<T> : DocumentRevisionRequest
    {
        public UpdateDocumentRequest()
        {
        }

        /// <summary>
        /// The new body travels with the id and revision it applies to, so ("d1", 4, doc) sends rev
        /// 4 next to doc.
        /// </summary>
        public UpdateDocumentRequest(string id, int rev, T document) : base(id, rev)
        {
            Document = document;
        }

        [JsonProperty("document")]
        public T Document { get; set; }
    }

    public sealed class ValidateDocumentRequest<T> : DocumentRevisionRequest
    {
        public ValidateDocumentRequest()
        {
        }

        /// <summary>
        /// Same shape as UpdateDocumentRequest&lt;T&gt;; both the update and validate responses
        /// return an errors set.
        /// </summary>
        public ValidateDocumentRequest(string id, int rev, T document) : base(id, rev)
        {
            Document = document;
        }

        [JsonProperty("document")]
        public T Document { get; set; }
    }
}
