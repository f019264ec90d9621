using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Limits
{
    public partial class LimitsApi
    {
        /// <summary>
        /// Shared client; not owned or disposed here.
        /// </summary>
        private readonly SellatixHttpClient httpClient;
        /// <summary>
        /// Registered once under the "limits" name when the instance is built.
        /// </summary>
        private readonly Feed<LimitContract, FilterParameters> feed;

        internal LimitsApi(SellatixHttpClient httpClient, DataFeedConnection dataFeedConnection)
        {
            this.httpClient = httpClient;
            // The data feed connection must exist before this API is constructed.
            feed = dataFeedConnection.RegisterFeed<LimitContract, FilterParameters>("limits");
        }
    }

    public partial class LimitsApi
    {
        /// <summary>
        ///     Subscribes a listener to the limits data feed
        /// </summary>
        /// <param name="listener">Listener to get the values pushed</param>
        /// <param name="filter">Determines what limits are pushed</param>
        /// <param name="ticker">Instrument code/ ticker to get the limit changes for</param>
        /// <returns>Task that will complete once the feed is subscribed</returns>
        [PublicAPI]
        public Task<ISubscription<LimitContract>> SubscribeAsync(ISubscriptionListener<LimitContract> listener, FilterParameters filter = null, string ticker = null)
            => feed.SubscribeAsync(listener, ticker, filter)
                   .Then<ISubscription<LimitContract, FilterParameters>, ISubscription<LimitContract>>(subscription => subscription);
    }
}
