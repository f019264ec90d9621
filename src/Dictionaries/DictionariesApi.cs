/*
 * Thin client for the dictionary endpoints. Each method wraps its arguments in a request contract,
 * posts it through the shared SellatixHttpClient and returns that call's task unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Dictionaries
{
	/// <summary>
	/// Interacts with dictionaries API.
	/// </summary>
	[PublicAPI]
	public sealed class DictionariesApi
	{
		/// <summary>
		/// The HTTP client comes only through the internal constructor, so only code in this
		/// assembly can create this API.
		/// </summary>
		private readonly SellatixHttpClient http;

		internal DictionariesApi(SellatixHttpClient http)
		{
			this.http = http;
		}

		/// <summary>
		/// Retrieves a dictionary.
		/// </summary>
		[PublicAPI]
		public Task<GetResponse> GetAsync(string typeName, CancellationToken cancellationToken = default(CancellationToken))
		{
			// A read sent as POST: the type name goes in the JSON body under typeName, not in the
			// URL.
			return http.PostAsync<GetRequest, GetResponse>("/api/dictionary/get", new GetRequest { TypeName = typeName }, cancellationToken);
		}

		/// <summary>
		/// Retrieves list of known dictionary types.
		/// </summary>
		[PublicAPI]
		public Task<ListResponse> ListAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<ListRequest, ListResponse>("/api/dictionary/list", new ListRequest(), cancellationToken);
		}
	}
}
