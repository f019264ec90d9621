/*
 * Turns each document operation into one POST on the shared HTTP client, so a concrete collection
 * only has to supply the client and a base URL. Every public method builds a request object from
 * its arguments and gets its URL from MakeUrl using a DocumentOperation value. It then returns the
 * client's task unchanged, passing along the caller's cancellation token and the same two true
 * flags. The constructor normalizes the base URL once, and MakeUrl depends on that trailing slash
 * when it appends the operation name. Response types are parameterized by T, and also by a second
 * contract type where an operation yields a different kind of document.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Documents.Extensions;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents
{
    /// <summary>
    /// The class is abstract and its constructor is internal, so instances come only from derived
    /// classes in this assembly, each fixing T to one contract type.
    /// </summary>
    [PublicAPI]
    public abstract class DocumentApiFacade<T>
        where T : BaseDocumentContract
    {
        private readonly SellatixHttpClient http;
        /// <summary>
        /// After construction this always ends with a slash, so MakeUrl can append an operation
        /// name directly.
        /// </summary>
        private readonly string baseUrl;

        internal DocumentApiFacade(SellatixHttpClient http, string baseUrl)
        {
            // A null baseUrl throws NullReferenceException here, so callers must pass a value.
            // "/api/template/draft" becomes "/api/template/draft/", while a value that already
            // ends in a slash is kept as is, so no double slash appears.
            if (!baseUrl.EndsWith("/"))
            {
                baseUrl = baseUrl + "/";
            }

            this.http = http;
            this.baseUrl = baseUrl;
        }

        /// <summary>
        /// Gives code in this assembly the same client instance the facade posts through, instead
        /// of a separate reference.
        /// </summary>
        internal SellatixHttpClient Http
        {
            get { return http; }
        }

        /// <summary>
        /// This is the only call with an optional revision and a content mode. Without them, the
        /// request gets a null revision and ContentInclusionMode.SignedDocument. Nothing here
        /// validates id before the request is built.
        /// </summary>
        [PublicAPI]
        public Task<GetDocumentResponse<T>> GetAsync(string id, int? revision = null,
            ContentInclusionMode include = ContentInclusionMode.SignedDocument,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<GetDocumentRequest, GetDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Get),
                new GetDocumentRequest(id, revision, include), cancellationToken, true, true
            );
        }

        /// <summary>
        /// Like most calls below, it sends the id together with an explicit revision number, so
        /// each request names one specific revision of the document.
        /// </summary>
        [PublicAPI]
        public Task<AcceptDocumentResponse<T>> AcceptAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<AcceptDocumentRequest, AcceptDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Accept), new AcceptDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// Adds a template id to the usual id and revision. The response is still typed by T, not
        /// by a template contract.
        /// </summary>
        [PublicAPI]
        public Task<ApplyTemplateResponse<T>> ApplyTemplateAsync(string id, int revision, string templateId,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<ApplyTemplateRequest, ApplyTemplateResponse<T>>(
                MakeUrl(DocumentOperation.ApplyTemplate), new ApplyTemplateRequest(id, revision, templateId),
                cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<CancelAmendDocumentResponse<T>> CancelAmendAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<CancelAmendDocumentRequest, CancelAmendDocumentResponse<T>>(
                MakeUrl(DocumentOperation.CancelAmend), new CancelAmendDocumentRequest(id, revision), cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<CancelDocumentResponse<T>> CancelAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<CancelDocumentRequest, CancelDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Cancel), new CancelDocumentRequest(id, revision), cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<CancelDocumentTerminationResponse<T>> CancelTerminationAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<CancelDocumentTerminationRequest, CancelDocumentTerminationResponse<T>>(
                MakeUrl(DocumentOperation.CancelTermination), new CancelDocumentTerminationRequest(id, revision),
                cancellationToken, true, true);
        }

        /// <summary>
        /// Takes two revision numbers of the same document id, and passes them to the request in
        /// the order given.
        /// </summary>
        [PublicAPI]
        public Task<CompareRevisionsResponse<T>> CompareRevisionsAsync(string id, int revision1, int revision2,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<CompareRevisionsRequest, CompareRevisionsResponse<T>>(
                MakeUrl(DocumentOperation.CompareRevisions), new CompareRevisionsRequest(id, revision1, revision2),
                cancellationToken, true, true);
        }

        /// <summary>
        /// The request carries only id and revision, so TCopy changes nothing that is sent, only
        /// the type the response is read as. TemplateRecordsApi fixes it to TemplateDraftContract.
        /// </summary>
        [PublicAPI]
        public Task<CopyDocumentResponse<T, TCopy>> CopyAsync<TCopy>(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
            where TCopy : BaseDocumentContract
        {
            return http.PostAsync<CopyDocumentRequest, CopyDocumentResponse<T, TCopy>>(
                MakeUrl(DocumentOperation.Copy), new CopyDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// This is the only operation that sends a document with no id or revision; the whole T
        /// instance goes into the request.
        /// </summary>
        [PublicAPI]
        public Task<CreateDocumentResponse<T>> CreateAsync(T document,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<CreateDocumentRequest<T>, CreateDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Create), new CreateDocumentRequest<T>(document), cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<DeleteDocumentResponse<T>> DeleteAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<DeleteDocumentRequest, DeleteDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Delete), new DeleteDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// Unlike DeleteAsync, its response type is not generic, so the result is not typed by T.
        /// </summary>
        [PublicAPI]
        public Task<DestroyDocumentResponse> DestroyAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<DestroyDocumentRequest, DestroyDocumentResponse>(
                MakeUrl(DocumentOperation.Destroy), new DestroyDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// Takes only an id, with no revision, and its response is also not typed by T.
        /// </summary>
        [PublicAPI]
        public Task<HistoryDocumentResponse> GetHistoryAsync(string id,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<HistoryDocumentRequest, HistoryDocumentResponse>(
                MakeUrl(DocumentOperation.GetHistory), new HistoryDocumentRequest(id), cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<LockDocumentResponse<T>> LockAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<LockDocumentRequest, LockDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Lock), new LockDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// Pairs this collection's document with a second document given by its own id and
        /// revision. The four values go into the request in that order, and TIncoming types the
        /// second document in the response.
        /// </summary>
        [PublicAPI]
        public Task<MatchDocumentResponse<T, TIncoming>> MatchAsync<TIncoming>(string id, int revision,
            string incomingDocumentId, int incomingDocumentRevision,
            CancellationToken cancellationToken = default(CancellationToken))
            where TIncoming : BaseDocumentContract
        {
            return http.PostAsync<MatchDocumentRequest, MatchDocumentResponse<T, TIncoming>>(
                MakeUrl(DocumentOperation.Match),
                new MatchDocumentRequest(id, revision, incomingDocumentId, incomingDocumentRevision),
                cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<ReplyDocumentResponse<T>> ReplyAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<ReplyDocumentRequest, ReplyDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Reply), new ReplyDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// As with StartAmendAsync, TAmendment affects only the response type; the request holds
        /// just id and revision.
        /// </summary>
        [PublicAPI]
        public Task<RestartAmendDocumentResponse<T, TAmendment>> RestartAmendAsync<TAmendment>(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
            where TAmendment : BaseDocumentContract
        {
            return http.PostAsync<RestartAmendDocumentRequest, RestartAmendDocumentResponse<T, TAmendment>>(
                MakeUrl(DocumentOperation.RestartAmend), new RestartAmendDocumentRequest(id, revision),
                cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<RestoreDocumentResponse<T>> RestoreAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<RestoreDocumentRequest, RestoreDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Restore), new RestoreDocumentRequest(id, revision), cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<SendDocumentResponse<T>> SendAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<SendDocumentRequest, SendDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Send), new SendDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// Sends id, revision and a signature string. The string is passed through without any
        /// check in this method.
        /// </summary>
        [PublicAPI]
        public Task<SignDocumentResponse<T>> SignAsync(string id, int revision, string signature,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<SignDocumentRequest, SignDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Sign), new SignDocumentRequest(id, revision, signature), cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<StartAmendDocumentResponse<T, TAmendment>> StartAmendAsync<TAmendment>(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
            where TAmendment : BaseDocumentContract
        {
            return http.PostAsync<StartAmendDocumentRequest, StartAmendDocumentResponse<T, TAmendment>>(
                MakeUrl(DocumentOperation.StartAmend), new StartAmendDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// TTermination, like the amendment type parameters, is used only to type the response.
        /// </summary>
        [PublicAPI]
        public Task<StartTerminationDocumentResponse<T, TTermination>> StartTerminationAsync<TTermination>(string id,
            int revision, CancellationToken cancellationToken = default(CancellationToken))
            where TTermination : BaseDocumentContract
        {
            return http
                .PostAsync<StartTerminationDocumentRequest, StartTerminationDocumentResponse<T, TTermination>>(
                    MakeUrl(DocumentOperation.StartTermination), new StartTerminationDocumentRequest(id, revision),
                    cancellationToken, true, true);
        }

        [PublicAPI]
        public Task<UnlockDocumentResponse<T>> UnlockAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UnlockDocumentRequest, UnlockDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Unlock), new UnlockDocumentRequest(id, revision), cancellationToken, true, true);
        }

        /// <summary>
        /// Sends the full T together with id and revision, so the whole document goes into the
        /// request.
        /// </summary>
        [PublicAPI]
        public Task<UpdateDocumentResponse<T>> UpdateAsync(string id, int revision, T document,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UpdateDocumentRequest<T>, UpdateDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Update), new UpdateDocumentRequest<T>(id, revision, document),
                cancellationToken, true, true);
        }

        /// <summary>
        /// Same arguments and request shape as UpdateAsync, but posted to the Validate operation
        /// URL with its own response type.
        /// </summary>
        [PublicAPI]
        public Task<ValidateDocumentResponse<T>> ValidateAsync(string id, int revision, T document,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<ValidateDocumentRequest<T>, ValidateDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Validate), new ValidateDocumentRequest<T>(id, revision, document),
                cancellationToken, true, true);
        }

        /// <summary>
        /// Takes the same arguments as SignAsync but posts them to the Vise operation URL.
        /// </summary>
        [PublicAPI]
        public Task<ViseDocumentResponse<T>> ViseAsync(string id, int revision, string signature,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<ViseDocumentRequest, ViseDocumentResponse<T>>(
                MakeUrl(DocumentOperation.Vise), new ViseDocumentRequest(id, revision, signature), cancellationToken, true, true);
        }

        /// <summary>
        /// Enum name in "G" format, lowercased with the invariant culture so the URL does not
        /// depend on the current locale; DocumentOperation.CancelAmend becomes
        /// "cancelamend".
        /// </summary>
        internal string MakeUrl(DocumentOperation operation)
        {
            // Because baseUrl already ends in "/", a base of "/api/template/registered/" with
            // DocumentOperation.Copy yields "/api/template/registered/copy".
            return baseUrl + operation.ToString("G").ToLowerInvariant();
        }

    }
}
