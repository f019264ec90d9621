/*
 * Combines the HTTP document operations of the base facade with a live data feed. Requests go
 * through the base class, while SupportsUpdate and subscriptions are forwarded unchanged to the
 * feed given at construction.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents
{
    [PublicAPI]
    public class DocumentCollection<T, TFilter> : DocumentApiFacade<T>
        where T : BaseDocumentContract
        where TFilter : class, new()
    {
        private readonly Feed<T, TFilter> feed;

        internal DocumentCollection(SellatixHttpClient http, string baseUrl, Feed<T, TFilter> feed) :
            base(http, baseUrl)
        {
            this.feed = feed;
        }

        [PublicAPI]
        public bool SupportsUpdate => feed.SupportsUpdate;

        /// <summary>
        /// ticker and filter default to null and are handed to the feed as received.
        /// </summary>
        [PublicAPI]
        public Task<ISubscription<T, TFilter>> SubscribeAsync(ISubscriptionListener<T> listener,
            string ticker = null,
            TFilter filter = null)
        {
            return feed.SubscribeAsync(listener, ticker, filter);
        }

    }
}
