/*
 * Client for the instrument endpoints over SellatixHttpClient. Each method builds or takes a
 * request contract, posts it to a fixed path and returns the client's task without awaiting it.
 * Get, list and bond parameter calculation are public; create, update and delete are internal to
 * this assembly. Instruments in these bodies pass through the polymorphic converter on
 * InstrumentContract.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Instruments
{
	/// <summary>
	/// Interacts with instruments configuration API.
	/// </summary>
	public sealed class InstrumentsApi
	{
		private readonly SellatixHttpClient httpClient;

		internal InstrumentsApi(SellatixHttpClient httpClient)
		{
			this.httpClient = httpClient;
		}

		/// <summary>
		/// Retrieves an instrument.
		/// </summary>
		[PublicAPI]
		public Task<GetResponse> GetAsync(string id, bool includeInactive = false, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Reads are also POST calls, with the id and the inactive flag in the JSON body.
			var request = new GetRequest { Id = id, IncludeInactive = includeInactive };
			return httpClient.PostAsync<GetRequest, GetResponse>("/api/instrument/get", request, cancellationToken);
		}

		/// <summary>
		/// Retrieves list of known instruments.
		/// </summary>
		[PublicAPI]
		public Task<ListResponse> ListAsync(bool includeInactive = false, CancellationToken cancellationToken = default(CancellationToken))
		{
			var request = new ListRequest { IncludeInactive = includeInactive };
			return httpClient.PostAsync<ListRequest, ListResponse>("/api/instrument/list", request, cancellationToken);
		}

		/// <summary>
		/// Creates a new instrument.
		/// </summary>
		internal Task<CreateResponse> CreateAsync(InstrumentContract instrument, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The instrument is sent under the instrument key through the converter on
			// InstrumentContract, and field errors come back in CreateResponse.Errors.
			var request = new CreateRequest { Instrument = instrument };
			return httpClient.PostAsync<CreateRequest, CreateResponse>("/api/instrument/create", request, cancellationToken);
		}

		/// <summary>
		/// Updates an existing instrument.
		/// </summary>
		internal Task<UpdateResponse> UpdateAsync(string id, InstrumentContract instrument, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The id picks the instrument to change and the instrument argument carries its new
			// state; UpdateResponse.Errors reports field problems.
			var request = new UpdateRequest { Id = id, Instrument = instrument };
			return httpClient.PostAsync<UpdateRequest, UpdateResponse>("/api/instrument/update", request, cancellationToken);
		}

		/// <summary>
		/// Removes an existing instrument.
		/// </summary>
		internal Task<DeleteResponse> DeleteAsync(string id, CancellationToken cancellationToken = default(CancellationToken))
		{
			var request = new DeleteRequest { Id = id };
			return httpClient.PostAsync<DeleteRequest, DeleteResponse>("/api/instrument/delete", request, cancellationToken);
		}

		/// <summary>
		/// Calc bond params
		/// </summary>
		[PublicAPI]
		public Task<CalcBondParamsResponse> CalcBondParams(CalcBondParamsRequest request, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Unlike the other methods, here the caller builds the request, and it is posted as
			// given with no checks in this method.
			return httpClient.PostAsync<CalcBondParamsRequest, CalcBondParamsResponse>("/api/instrument/calcBondParams", request, cancellationToken);
		}
	}
}
