/*
 * Exposes master agreement drafts as a document collection on the "/api/masterAgreement/draft/"
 * path, fed by the "masterAgreementDrafts" data feed.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.MasterAgreements.Drafts
{
    [PublicAPI]
    public sealed class MasterAgreementDraftsApi : DocumentCollection<MasterAgreementDraftContract, FilterParameters>
    {
        /// <summary>
        /// RegisterFeed runs as an argument to the base call, so the feed is registered before the
        /// base constructor runs.
        /// </summary>
        internal MasterAgreementDraftsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
            : base(http, "/api/masterAgreement/draft/",
                dataFeedConnection.RegisterFeed<MasterAgreementDraftContract, FilterParameters>("masterAgreementDrafts"))
        {
        }
    }
}
