/*
 * Read-only loan term calls: fetch one by id or list all, both posted through the httpClient
 * passed in by the internal constructor. GetResponse wraps a single loan term and ListResponse a
 * collection, each adding its payload to the base Response.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.LoanTerms
{
    public sealed partial class LoanTermsApi
    {
        private readonly SellatixHttpClient httpClient;

        /// <summary>
        /// Internal, so instances come from inside this library, which supplies the shared HTTP
        /// client.
        /// </summary>
        internal LoanTermsApi(SellatixHttpClient httpClient)
        {
            this.httpClient = httpClient;
        }
    }

    public sealed class GetRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    public sealed class GetResponse : Response
    {
        [JsonProperty("loanTerm")]
        public LoanTermContract LoanTerm { get; set; }
    }

    public sealed partial class LoanTermsApi
    {
        /// <summary>
        /// Returns a loan term by id
        /// </summary>
        [PublicAPI]
        public Task<GetResponse> GetAsync(string id, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<GetRequest, GetResponse>("/api/loanTerm/get", new GetRequest
            {
                Id = id
            }, cancellationToken);
    }

    public sealed class ListResponse : Response
    {
        [JsonProperty("loanTerms")]
        public ICollection<LoanTermContract> LoanTerms { get; set; }
    }

    public sealed partial class LoanTermsApi
    {
        /// <summary>
        /// Uses the PostAsync overload without a request object, since listing takes no parameters.
        /// </summary>
        [PublicAPI]
        public Task<ListResponse> ListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<ListResponse>("/api/loanTerm/list", cancellationToken);
    }
}
