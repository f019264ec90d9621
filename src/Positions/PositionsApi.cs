/*
 * Groups the client calls for positions: a live feed registered as "positions" when the instance
 * is built, and a lookup that posts a position id and returns the whole GetResponse. Subscriptions
 * can be narrowed by a FilterParameters value.
 */
using System.Threading;
using System.Threading.Tasks;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.Positions
{
    [PublicAPI]
    public sealed class PositionsApi
    {

        private readonly SellatixHttpClient                                          http;
        private readonly Feed<PositionContract, FilterParameters>               feed;

        internal PositionsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {

            this.http = http;
            this.feed = dataFeedConnection.RegisterFeed<PositionContract, FilterParameters>("positions");

        }

        #region Public methods

        /// <summary>
        /// Ticker and filter are both optional and are passed to the feed unchanged.
        /// </summary>
        [PublicAPI]
        public Task<ISubscription<PositionContract, FilterParameters>> SubscribeAsync(ISubscriptionListener<PositionContract> listener, string ticker = null, FilterParameters filter = null) =>
            feed.SubscribeAsync(listener, ticker, filter);

        /// <summary>
        /// Returns the wrapper rather than the bare position, so callers read GetResponse.Position
        /// themselves.
        /// </summary>
        [PublicAPI]
        public Task<GetResponse> GetAsync(int id, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<GetRequest, GetResponse>("/api/position/get", new GetRequest { Id = id }, cancellationToken, true, true);

        #endregion

    }

}
