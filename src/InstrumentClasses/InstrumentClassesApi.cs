/*
 * Client for the instrument class endpoints over SellatixHttpClient. Every method builds a request
 * contract from its arguments, posts it to a fixed path and returns the HTTP client's task without
 * awaiting it. Get and list are public. Create, update and delete are internal, so only code
 * inside this assembly can call them.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.InstrumentClasses
{
	/// <summary>
	/// Interacts with instrument classes configuration API.
	/// </summary>
	public sealed class InstrumentClassesApi
	{
		private readonly SellatixHttpClient httpClient;

		internal InstrumentClassesApi(SellatixHttpClient httpClient)
		{
			this.httpClient = httpClient;
		}

		/// <summary>
		/// Retrieves an instrument class.
		/// </summary>
		[PublicAPI]
		public Task<GetResponse> GetAsync(string id, bool includeInactive = false, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Reads are also sent as POST, with the id and the inactive flag in the JSON body.
			var request = new GetRequest { Id = id, IncludeInactive = includeInactive };
			return httpClient.PostAsync<GetRequest, GetResponse>("/api/instrumentClass/get", request, cancellationToken);
		}

		/// <summary>
		/// Retrieves list of known instrument classes.
		/// </summary>
		[PublicAPI]
		public Task<ListResponse> ListAsync(string marketSectorId = null, bool includeInactive = false, CancellationToken cancellationToken = default(CancellationToken))
		{
			// marketSectorId defaults to null, so a caller can list classes without naming a
			// sector.
			var request = new ListRequest { MarketSectorId = marketSectorId, IncludeInactive = includeInactive };
			return httpClient.PostAsync<ListRequest, ListResponse>("/api/instrumentClass/list", request, cancellationToken);
		}

		/// <summary>
		/// Creates a new instrument class.
		/// </summary>
		internal Task<CreateResponse> CreateAsync(InstrumentClassContract instrumentClass, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The whole class is sent under the instrumentClass key, and any field validation
			// errors come back in CreateResponse.Errors.
			var request = new CreateRequest { InstrumentClass = instrumentClass };
			return httpClient.PostAsync<CreateRequest, CreateResponse>("/api/instrumentClass/create", request, cancellationToken);
		}

		/// <summary>
		/// Updates an existing instrument class.
		/// </summary>
		internal Task<UpdateResponse> UpdateAsync(string id, InstrumentClassContract instrumentClass, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The id picks the class to change and instrumentClass holds its new fields;
			// UpdateResponse.Errors reports field problems.
			var request = new UpdateRequest { Id = id, InstrumentClass = instrumentClass };
			return httpClient.PostAsync<UpdateRequest, UpdateResponse>("/api/instrumentClass/update", request, cancellationToken);
		}

		/// <summary>
		/// Removes an existing instrument class.
		/// </summary>
		internal Task<DeleteResponse> DeleteAsync(string id, CancellationToken cancellationToken = default(CancellationToken))
		{
			var request = new DeleteRequest { Id = id };
			return httpClient.PostAsync<DeleteRequest, DeleteResponse>("/api/instrumentClass/delete", request, cancellationToken);
		}
	}
}
