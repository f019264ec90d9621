/*
 * Exposes requests for quote as a document collection on "/api/rfq/", registering the "rfq" feed
 * on the shared data feed connection during construction.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.QuoteRequests
{
    [PublicAPI]
    public sealed class QuoteRequestsApi : DocumentCollection<QuoteRequestContract, FilterParameters>
    {
        internal QuoteRequestsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
            : base(http, "/api/rfq/", dataFeedConnection.RegisterFeed<QuoteRequestContract, FilterParameters>("rfq"))
        {
        }
    }
}
