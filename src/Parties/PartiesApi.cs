/*
 * Groups the client calls for parties: one live feed registered under the name "parties" and four
 * request/response calls posted through the shared HTTP client. Subscriptions go through the feed.
 * Get, create, update and search each build a request object, post it to their endpoint and return
 * the deserialized response; get returns only the party inside it. The feed is registered once,
 * when the instance is built, so every subscription from this instance shares it.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Parties
{
    [PublicAPI]
    public sealed class PartiesApi
    {

        private readonly SellatixHttpClient                   httpClient;
        private readonly Feed<PartyContract, FilterParameters> feed;

        internal PartiesApi(SellatixHttpClient httpClient, DataFeedConnection dataFeedConnection)
        {

            this.httpClient = httpClient;
            this.feed       = dataFeedConnection.RegisterFeed<PartyContract, FilterParameters>("parties");

        }

        #region Public methods

        [PublicAPI]
        public Task<ISubscription<PartyContract, FilterParameters>> SubscribeAsync(ISubscriptionListener<PartyContract> listener, string ticker = null, FilterParameters filter = null) =>
            feed.SubscribeAsync(listener, ticker, filter);

        /// <summary>
        /// Then maps the response to its Party, so callers receive the party rather than the
        /// wrapper.
        /// </summary>
        [PublicAPI]
        public Task<PartyContract> GetAsync(string id, CancellationToken cancellationToken = default(CancellationToken)) =>
            httpClient.PostAsync<GetRequest, GetResponse>("/api/party/get", new GetRequest(id), cancellationToken, true, true).Then(e => e.Party);

        /// <summary>
        /// Internal only; the returned CreateResponse reports Success and per-field errors.
        /// </summary>
        internal Task<CreateResponse> CreateAsync(PartyContract party, CancellationToken cancellationToken = default(CancellationToken)) =>
            httpClient.PostAsync<CreateRequest, CreateResponse>("/api/party/create", new CreateRequest(party), cancellationToken, true, true);

        [PublicAPI]
        public Task<UpdateResponse> UpdateAsync(string id, PartyContract party, CancellationToken cancellationToken = default(CancellationToken)) =>
            httpClient.PostAsync<UpdateRequest, UpdateResponse>("/api/party/update", new UpdateRequest(id, party), cancellationToken, true, true);

        [PublicAPI]
        public Task<SearchResponse> SearchAsync(string query, PartySearchScope scope = PartySearchScope.Any, int? maxResults = null, CancellationToken cancellationToken = default(CancellationToken)) =>
            httpClient.PostAsync<SearchRequest, SearchResponse>("/api/party/search", new SearchRequest(query, scope, maxResults), cancellationToken, true, true);

        #endregion

    }


}
