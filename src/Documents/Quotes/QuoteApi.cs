using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Quotes.SystemMgr;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.Quotes
{
    [PublicAPI]
    public sealed class QuoteApi : DocumentApiFacade<QuoteContract>
    {
        /// <summary>
        /// Each feed is registered once, in the constructor, and every subscription call reuses it.
        /// </summary>
        private readonly Feed<QuoteContract, OwnQuoteFilterParameters> ownQuotesFeed;
        private readonly Feed<QuoteContract, PublicQuoteFilterParameters> publicQuotesFeed;
        private readonly Feed<QuoteContract, ReplyQuoteFilterParameters> replyQuotesFeed;

        /// <summary>
        /// All quote URLs are built from the "/api/quote/" base, except the admin cancel calls,
        /// which use fixed system manager paths.
        /// </summary>
        internal QuoteApi(SellatixHttpClient http, DataFeedConnection connection)
            : base(http, "/api/quote/")
        {
            // The strings are feed names the server must recognise; a subscription to an unknown
            // name cannot match anything.
            ownQuotesFeed = connection.RegisterFeed<QuoteContract, OwnQuoteFilterParameters>("ownQuotes");
            publicQuotesFeed = connection.RegisterFeed<QuoteContract, PublicQuoteFilterParameters>("publicQuotes");
            replyQuotesFeed = connection.RegisterFeed<QuoteContract, ReplyQuoteFilterParameters>("replyQuotes");
        }

        /// <summary>
        /// Subscribe to own most actual quotes. If ticker was set, the method makes subscription for quotes related
        /// to only specified instrument. System administrator can subscribe to all quotes even targeted for
        /// third-party trader.
        /// </summary>
        [PublicAPI]
        public Task<ISubscription<QuoteContract, OwnQuoteFilterParameters>> SubscribeToOwnQuotesAsync(
            ISubscriptionListener<QuoteContract> listener, string ticker = null, OwnQuoteFilterParameters filter = null)
            => ownQuotesFeed.SubscribeAsync(listener, ticker, filter);

        /// <summary>
        /// Subscribe to most actual public (not targeted) quotes. If ticker was set, the method makes subscription
        /// for quotes related to only specified instrument.
        /// </summary>
        [PublicAPI]
        public Task<ISubscription<QuoteContract, PublicQuoteFilterParameters>> SubscribeToPublicQuotesAsync(
            ISubscriptionListener<QuoteContract> listener, string ticker = null, PublicQuoteFilterParameters filter = null)
            => publicQuotesFeed.SubscribeAsync(listener, ticker, filter);

        /// <summary>
        /// Subscribe to own most actual quotes as replies on requests for quote. If ticker was set, the method
        /// makes subscription for quotes related to only specified instrument. System administrator
        /// can subscribe to all quotes as replies even targeted for third-party trader.
        /// </summary>
        [PublicAPI]
        public Task<ISubscription<QuoteContract, ReplyQuoteFilterParameters>> SubscribeToReplyQuotesAsync(
            ISubscriptionListener<QuoteContract> listener, string ticker = null, ReplyQuoteFilterParameters filter = null)
            => replyQuotesFeed.SubscribeAsync(listener, ticker, filter);

        /// <summary>
        /// Request for cancel for loan quote. This operation available for admin users only.
        /// </summary>
        internal Task<CancelLoanQuotesResponse> CancelLoanQuotesAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Http.PostAsync<CancelLoanQuotesRequest, CancelLoanQuotesResponse>("/api/sysmgr/quotes/cancelloanquotes",
                new CancelLoanQuotesRequest(), cancellationToken);

        /// <summary>
        /// Request for cancel for repo quote. This operation available for admin users only.
        /// </summary>
        internal Task<CancelRepoQuotesResponse> CancelRepoQuotesAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Http.PostAsync<CancelRepoQuotesRequest, CancelRepoQuotesResponse>("/api/sysmgr/quotes/cancelrepoquotes",
                new CancelRepoQuotesRequest(), cancellationToken);
    }
}
