/*
 * Groups the client calls for depo accounts: a live feed registered as "depoAccounts" when the
 * instance is built, plus get, create, update and delete calls posted through the shared HTTP
 * client. The feed takes no filter, so subscriptions always send EmptyFilterParameters.Default.
 * They are returned under the narrower ISubscription interface, which has no filter type. Each
 * HTTP call builds its request from the shared base request types or the local ones and returns
 * the response object unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;


namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    [PublicAPI]
    public sealed class DepoAccountsApi
    {

        private readonly SellatixHttpClient http;
        private readonly Feed<DepoAccountContract, EmptyFilterParameters> feed;

        internal DepoAccountsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {

            this.http = http;
            this.feed = dataFeedConnection.RegisterFeed<DepoAccountContract, EmptyFilterParameters>("depoAccounts");

        }

        #region Public methods

        /// <summary>
        /// The identity lambda with explicit type arguments converts the task's result to
        /// ISubscription&lt;DepoAccountContract&gt;, so callers never see the filter type.
        /// </summary>
        [PublicAPI]
        public Task<ISubscription<DepoAccountContract>> SubscribeAsync(ISubscriptionListener<DepoAccountContract> listener, string ticker = null) =>
            feed.SubscribeAsync(listener, ticker, EmptyFilterParameters.Default).Then<ISubscription<DepoAccountContract, EmptyFilterParameters>, ISubscription<DepoAccountContract>>(subscription => subscription);

        [PublicAPI]
        public Task<GetResponse> GetAsync(int id, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<BaseGetRequest, GetResponse>("/api/depoAccount/get", new BaseGetRequest { Id = id }, cancellationToken, true, true);

        [PublicAPI]
        public Task<CreateResponse> CreateAsync(DepoAccountContract account, CancellationToken cancellationToken = default(CancellationToken)) =>
           http.PostAsync<CreateRequest, CreateResponse>("/api/depoAccount/create", new CreateRequest { Account = account }, cancellationToken, true, true);

        /// <summary>
        /// The id is sent separately from the account data.
        /// </summary>
        [PublicAPI]
        public Task<UpdateResponse> UpdateAsync(int id, DepoAccountContract account, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<UpdateRequest, UpdateResponse>("/api/depoAccount/update", new UpdateRequest { Id = id, Account = account }, cancellationToken, true, true);

        [PublicAPI]
        public Task<BaseDeleteResponse> DeleteAsync(int id, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<BaseDeleteRequest, BaseDeleteResponse>("/api/depoAccount/delete", new BaseDeleteRequest { Id = id }, cancellationToken, true, true);

        #endregion

    }

}
