/*
 * Lists party identifier types over the shared HTTP client; unlike the other APIs, it has no feed.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;


namespace SELLATIX.ClientAPI.PartyIdentifierTypes
{

    [PublicAPI]
    public sealed class PartyIdentifierTypesApi
    {
        private readonly SellatixHttpClient httpClient;

        internal PartyIdentifierTypesApi(SellatixHttpClient httpClient) =>
            this.httpClient = httpClient;

        #region Public methods

        /// <summary>
        /// Posts an empty ListRequest and maps the ListResponse to its array, so callers receive
        /// the types directly.
        /// </summary>
        [PublicAPI]
        public Task<PartyIdentifierTypeContract[]> ListAsync(int id, CancellationToken cancellationToken = default(CancellationToken)) => 
            httpClient.PostAsync<ListRequest, ListResponse>("/api/partyIdentifierType/list", new ListRequest(), cancellationToken, true, true).Then(e => e.PartyIdentifierTypes);

        #endregion

    }

}
