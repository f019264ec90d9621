using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Logs
{
    [PublicAPI]
    public sealed partial class LogsApi
    {
        /// <summary>
        /// Shared HTTP client; not owned or disposed here.
        /// </summary>
        private readonly SellatixHttpClient               http;
        /// <summary>
        /// The feed is registered once per instance under the "log" name in the constructor.
        /// </summary>
        private readonly Feed<LogEntryContract, FilterParameters> feed;

        internal LogsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {
            this.http = http;
            // Registration happens at construction, so the data feed connection must exist before
            // this API is built.
            feed      = dataFeedConnection.RegisterFeed<LogEntryContract, FilterParameters>("log");
        }
    }

    public sealed partial class LogsApi
    {
        /// <summary>
        ///     Subscribes a listener to a data feed
        /// </summary>
        /// <param name="listener">Listener to get the values pushed</param>
        /// <param name="ticker">Instrument code/ ticker to get the log entries changes for. Pass null to subscribe to a log entries for all instruments</param>
        /// <param name="filter">Determines what instruments data to be pushed</param>
        /// <returns>Task that will complete once the feed is subscribed</returns>
        [PublicAPI]
        public Task<ISubscription<LogEntryContract, FilterParameters>> SubscribeAsync(
                ISubscriptionListener<LogEntryContract> listener, string ticker = null, FilterParameters filter = null)
            => feed.SubscribeAsync(listener, ticker, filter);
    }
}
