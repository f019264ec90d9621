using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Documents.Extensions;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.MiddleTrades
{
    /// <summary>
    /// Adds a copy operation that turns a middle trade into a new quote.
    /// </summary>
    [PublicAPI]
    public sealed class MiddleTradesApi : DocumentApiFacade<MiddleTradeContract>
    {
        internal MiddleTradesApi(SellatixHttpClient http)
            : base(http, "/api/middleTrade/")
        {
        }

        /// <summary>
        /// The revision pins the copy to one version of the source; an error result reaches the
        /// caller as ApiErrorException.
        /// </summary>
        [PublicAPI]
        public Task<CopyDocumentResponse<MiddleTradeContract, QuoteContract>> CopyAsync(
            string id, int revision, CancellationToken cancellationToken = default(CancellationToken))
            => Http.PostAsync<CopyDocumentRequest, CopyDocumentResponse<MiddleTradeContract, QuoteContract>>(
                MakeUrl(DocumentOperation.Copy), new CopyDocumentRequest(id, revision), cancellationToken);
    }
}
