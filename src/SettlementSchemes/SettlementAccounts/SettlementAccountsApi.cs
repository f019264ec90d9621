/*
 * Groups the client calls for settlement accounts, in the same layout as the depo account API. It
 * holds a live feed registered as "settlementAccounts" when the instance is built, plus get,
 * create, update and delete calls posted through the shared HTTP client to /api/settlementAccount
 * endpoints. The feed takes no filter, so subscriptions always send EmptyFilterParameters.Default
 * and return the narrower ISubscription interface. Get, create and update return GetResponse,
 * CreateResponse and UpdateResponse, while delete shares the base request and response types.
 */
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;


namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
    [PublicAPI]
    public sealed class SettlementAccountsApi
    {

        private readonly SellatixHttpClient           http;
        private readonly Feed<SettlementAccountContract, EmptyFilterParameters> feed;

        internal SettlementAccountsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {

            this.http = http;
            this.feed = dataFeedConnection.RegisterFeed<SettlementAccountContract, EmptyFilterParameters>("settlementAccounts");

        }

        #region Public methods

        /// <summary>
        /// Explicit type arguments let the identity lambda upcast the subscription, hiding its
        /// filter type from callers.
        /// </summary>
        [PublicAPI]
        public Task<ISubscription<SettlementAccountContract>> SubscribeAsync(ISubscriptionListener<SettlementAccountContract> listener, string ticker = null) =>
            feed.SubscribeAsync(listener, ticker, EmptyFilterParameters.Default).Then<ISubscription<SettlementAccountContract, EmptyFilterParameters>, ISubscription<SettlementAccountContract>>(subscription => subscription);

        [PublicAPI]
        public Task<GetResponse> GetAsync(int id, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<BaseGetRequest, GetResponse>("/api/settlementAccount/get", new BaseGetRequest { Id = id }, cancellationToken, true, true);

        [PublicAPI]
        public Task<CreateResponse> CreateAsync(SettlementAccountContract account, CancellationToken cancellationToken = default(CancellationToken)) =>
           http.PostAsync<CreateRequest, CreateResponse>("/api/settlementAccount/create", new CreateRequest { Account = account }, cancellationToken, true, true);

        /// <summary>
        /// As with create, the account travels whole; the id is sent beside it.
        /// </summary>
        [PublicAPI]
        public Task<UpdateResponse> UpdateAsync(int id, SettlementAccountContract account, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<UpdateRequest, UpdateResponse>("/api/settlementAccount/update", new UpdateRequest { Id = id, Account = account }, cancellationToken, true, true);

        /// <summary>
        /// Delete needs only the id and returns the shared BaseDeleteResponse.
        /// </summary>
        [PublicAPI]
        public Task<BaseDeleteResponse> DeleteAsync(int id, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<BaseDeleteRequest, BaseDeleteResponse>("/api/settlementAccount/delete", new BaseDeleteRequest { Id = id }, cancellationToken, true, true);

        #endregion

    }

}
