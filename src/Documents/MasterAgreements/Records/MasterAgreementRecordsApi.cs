/*
 * Exposes registered master agreements as a document collection on
 * "/api/masterAgreement/registered/" with the "masterAgreementRegistry" feed, and adds two POST
 * operations on one revision of a record. CopyAsync and StartAmendAsync both build their URL with
 * MakeUrl from a DocumentOperation value and send an id-plus-revision request through the shared
 * HTTP client. They differ only in the operation, the request type and the response type, and each
 * response is typed with both the record and the draft contract.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Extensions;
using SELLATIX.ClientAPI.Documents.MasterAgreements.Drafts;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.MasterAgreements.Records
{
    [PublicAPI]
    public sealed class MasterAgreementRecordsApi : DocumentCollection<MasterAgreementRecordContract, FilterParameters>
    {
        internal MasterAgreementRecordsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
            : base(http, "/api/masterAgreement/registered/",
                dataFeedConnection.RegisterFeed<MasterAgreementRecordContract, FilterParameters>("masterAgreementRegistry"))
        {
        }

        /// <summary>
        /// Copies one revision of a record; the response pairs the record contract with the draft
        /// contract, and the cancellation token goes straight to the HTTP call.
        /// </summary>
        [PublicAPI]
        public Task<CopyDocumentResponse<MasterAgreementRecordContract, MasterAgreementDraftContract>> CopyAsync(
            string id, int revision, CancellationToken cancellationToken = default(CancellationToken))
            => Http.PostAsync<CopyDocumentRequest, CopyDocumentResponse<MasterAgreementRecordContract, MasterAgreementDraftContract>>(
                MakeUrl(DocumentOperation.Copy), new CopyDocumentRequest(id, revision), cancellationToken);

        /// <summary>
        /// Opens an amendment draft against one revision of the record; error results reach the
        /// caller as ApiErrorException.
        /// </summary>
        [PublicAPI]
        public Task<StartAmendDocumentResponse<MasterAgreementRecordContract, MasterAgreementDraftContract>> StartAmendAsync(
            string id, int revision, CancellationToken cancellationToken = default(CancellationToken))
            => Http.PostAsync<StartAmendDocumentRequest, StartAmendDocumentResponse<MasterAgreementRecordContract, MasterAgreementDraftContract>>(
                MakeUrl(DocumentOperation.StartAmend), new StartAmendDocumentRequest(id, revision), cancellationToken);
    }
}
