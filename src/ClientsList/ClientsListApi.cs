/*
 * Client entry point for the counterparty list: one live feed registered under clientsList and a
 * set of HTTP posts under /api/clientslist. The posts list, read, create, update, delete and
 * restore entries. Each post wraps its arguments in a small request object and returns the
 * client's task, typed to the matching response. Delete and restore need only an id, so they reuse
 * GetRequest as the body, and both expect an UpdateResponse, the same reply type as update. The
 * feed is registered once in the constructor and reused by every subscription.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;
using System.Threading.Tasks;
using System.Threading;

namespace SELLATIX.ClientAPI.ClientsList
{
    [PublicAPI]
    public sealed class ClientsListApi
    {
        readonly SellatixHttpClient http;
        /// <summary>
        /// Counterparty feed. It has no filter of its own, hence EmptyFilterParameters.
        /// </summary>
        readonly Feed<PartyClientContract, EmptyFilterParameters> feed;

        internal ClientsListApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {
            this.http     = http;
            // Registration happens here, so building a ClientsListApi registers the clientsList
            // feed on the connection even if nothing ever subscribes.
            this.feed = dataFeedConnection.RegisterFeed<PartyClientContract, EmptyFilterParameters>("clientsList");
        }

        /// <summary>
        /// Подписка на список контрагентов
        /// </summary>
        /// <param name="listener">Обработчик</param>
        /// <param name="ticker">Тикер</param>
        [PublicAPI]
        public Task<ISubscription<PartyClientContract>> SubscribeToConversationAsync(ISubscriptionListener<PartyClientContract> listener, string ticker = null)
        {
            // Null is passed as the filter rather than EmptyFilterParameters.Default. Then, with
            // the identity lambda, only widens the result to ISubscription<PartyClientContract>.
            return feed.SubscribeAsync(listener, ticker, null)
                       .Then<ISubscription<PartyClientContract, EmptyFilterParameters>, ISubscription<PartyClientContract>>(subscription => subscription);
        }

        /// <summary>
        /// Список контрагентов
        /// </summary>
        /// <param name="includeInactive">Включить неактивных контрагентов</param>
        [PublicAPI]
        public Task<ListResponse> ListAsync(bool includeInactive = false, CancellationToken cancellationToken = default)
        {
            // includeInactive defaults to false, so by default the request sets IncludeInactive to
            // false. ListResponse here is the ClientsList type, not the certificate one.
            return http.PostAsync<ListRequest, ListResponse>("/api/clientslist/list", new ListRequest
                                                           {
                                                               IncludeInactive = includeInactive
                                                           }
                                                           , cancellationToken);
        }

        /// <summary>
        /// Данные контрагента
        /// </summary>
        /// <param name="id">
        /// Идентификатор контрагента
        /// </param>
        [PublicAPI]
        public Task<GetResponse> GetAsync(int id, CancellationToken cancellationToken = default)
        {
            // GetRequest and GetResponse resolve to the ClientsList namespace versions, which
            // share their names with the certificate types.
            return http.PostAsync<GetRequest, GetResponse>("/api/clientslist/get", new GetRequest
                                                              {
                                                                  Id = id
                                                              }
                                                          , cancellationToken);
        }

        /// <summary>
        /// Создание контрагента
        /// </summary>
        /// <param name="client">Контрагент</param>
        [PublicAPI]
        public Task<CreateResponse> CreateAsync(PartyClientContract client, CancellationToken cancellationToken = default)
        {
            // The contract is sent whole under partyClient, and no separate id travels beside it
            // as it does in update.
            return http.PostAsync<CreateRequest, CreateResponse>("/api/clientslist/create", new CreateRequest
                                                                  {
                                                                      PartyClient = client
                                                                  }
                                                                , cancellationToken);
        }

        /// <summary>
        /// Обновление контрагента
        /// </summary>
        /// <param name="id">
        /// Идентификатор контрагента
        /// </param>
        /// <param name="client">
        /// Контрагент
        /// </param>
        [PublicAPI]
        public Task<UpdateResponse> UpdateAsync(int id, PartyClientContract client, CancellationToken cancellationToken = default)
        {
            // Unlike create, the id travels beside the contract, so the request names its target
            // by Id while PartyClient holds the values sent.
            return http.PostAsync<UpdateRequest, UpdateResponse>("/api/clientslist/update", new UpdateRequest
                                                                  {
                                                                      Id          = id,
                                                                      PartyClient = client
                                                                  }
                                                                , cancellationToken);
        }

        /// <summary>
        /// Удалить контрагента
        /// </summary>
        /// <param name="id">
        /// Идентификатор контрагента
        /// </param>
        [PublicAPI]
        public Task<UpdateResponse> DeleteAsync(int id, CancellationToken cancellationToken = default)
        {
            // Only the id is needed, so GetRequest serves as the body. The reply is read as
            // UpdateResponse, which gives the caller the same PartyClient and Errors fields as an
            // update.
            return http.PostAsync<GetRequest, UpdateResponse>("/api/clientslist/delete", new GetRequest
                                                               {
                                                                   Id = id
                                                               }
                                                             , cancellationToken);
        }

        /// <summary>
        /// Восстановить контрагента
        /// </summary>
        /// <param name="id">
        /// Идентификатор контрагента
        /// </param>
        [PublicAPI]
        public Task<UpdateResponse> RestoreAsync(int id, CancellationToken cancellationToken = default)
        {
            // Mirrors DeleteAsync and differs only in the restore path.
            return http.PostAsync<GetRequest, UpdateResponse>("/api/clientslist/restore", new GetRequest
                                                                {
                                                                    Id = id
                                                                }
                                                              , cancellationToken);
        }
    }
}
