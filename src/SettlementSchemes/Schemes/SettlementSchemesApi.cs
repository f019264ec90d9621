/*
 * Client for settlement schemes. Get, create, update and delete each post a small request object
 * to an "/api/settlementScheme/" path through the shared SellatixHttpClient. Subscriptions go
 * through a feed that the constructor registers on the data feed connection.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;
using System.Threading;
using System.Threading.Tasks;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	[PublicAPI]
	public sealed class SettlementSchemesApi
	{
		#region non-public
		private readonly SellatixHttpClient http;
		/// <summary>
		/// RegisterFeed stores the feed under the name "settlementSchemes". A second instance built
		/// on the same DataFeedConnection replaces that entry, and only the stored feed is
		/// resubscribed after a reconnect.
		/// </summary>
		internal SettlementSchemesApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
		{
			this.http = http;
			this.feed = dataFeedConnection.RegisterFeed<SettlementSchemeContract, EmptyFilterParameters>("settlementSchemes");
		}
		#endregion

		#region Feed API
		private readonly Feed<SettlementSchemeContract, EmptyFilterParameters> feed;

		/// <summary>
		/// Passes the default empty filter and narrows the returned subscription to the filterless
		/// interface; a null ticker is handed on unchanged.
		/// </summary>
		[PublicAPI]
		public Task<ISubscription<SettlementSchemeContract>> SubscribeAsync(ISubscriptionListener<SettlementSchemeContract> listener, string ticker = null)
		{
			return this.feed.SubscribeAsync(listener, ticker, EmptyFilterParameters.Default)
				.Then<ISubscription<SettlementSchemeContract, EmptyFilterParameters>, ISubscription<SettlementSchemeContract>>(subscription => subscription);
		}
		#endregion

		#region Settlement Schemes API
		[PublicAPI]
		public Task<GetResponse> GetAsync(int id, int side, CancellationToken cancellationToken = default(CancellationToken))
		{
            // The two trailing flags are processErrorResponse and authorizeRequest, both true for
            // every scheme call.
            return this.http.PostAsync<SettlementSchemeGetRequest, GetResponse>
			(
				"/api/settlementScheme/get", 
				new SettlementSchemeGetRequest { Id = id, Side = side }, 
				cancellationToken,
				true,
				true
			);
		}

        [PublicAPI]
		public Task<CreateResponse> CreateAsync(SettlementSchemeContract scheme, CancellationToken cancellationToken = default(CancellationToken))
		{
            return this.http.PostAsync<CreateRequest, CreateResponse>
			(
				"/api/settlementScheme/create", 
				new CreateRequest { Scheme = scheme }, 
				cancellationToken,
				true,
				true
			);
		}

        /// <summary>
        /// Sends the id and the new scheme together and reads the reply as a CreateResponse, the
        /// same shape that create returns.
        /// </summary>
        [PublicAPI]
		public Task<CreateResponse> UpdateAsync(int id, SettlementSchemeContract scheme, CancellationToken cancellationToken = default(CancellationToken))
		{
            return this.http.PostAsync<UpdateRequest, CreateResponse>
			(
                "/api/settlementScheme/update", 
                new UpdateRequest { Id = id, Scheme = scheme }, 
                cancellationToken,
                true,
                true
			);
		}

        /// <summary>
        /// Reuses the shared BaseDeleteRequest, so only the scheme id is sent.
        /// </summary>
        [PublicAPI]
		public Task<BaseDeleteResponse> DeleteAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
		{
			return this.http.PostAsync<BaseDeleteRequest, BaseDeleteResponse>
			(
				"/api/settlementScheme/delete", 
				new BaseDeleteRequest { Id = id }, 
				cancellationToken,
				true,
				true
			);
		}
		#endregion
	}
}
