using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Validation;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Limits
{
    /// <summary>
    /// Wraps the limit under the "limit" key expected by the create endpoint.
    /// </summary>
    public sealed class CreateRequest
    {
        [JsonProperty("limit")]
        public LimitContract Limit { get; set; }
    }

    public partial class LimitsApi
    {
        /// <summary>
        ///     Creates a new limit. Note the new limit might not be what you expect it to be.
        ///     The system provides means for overwriting lower priority limits with the higher ones.
        /// </summary>
        /// <param name="limit">Limit to create</param>
        [PublicAPI]
        public Task<SetLimitResponse<LimitContract>> CreateAsync(LimitContract limit, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<CreateRequest, SetLimitResponse<LimitContract>>("/api/limits/create", new CreateRequest
            {
                Limit = limit
            }, cancellationToken);
    }

    /// <summary>
    /// Id is copied from the limit itself by UpdateAsync.
    /// </summary>
    public sealed class UpdateRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("limit")]
        public LimitContract Limit { get; set; }
    }

    public partial class LimitsApi
    {
        /// <summary>
        ///     Updates a limit
        /// </summary>
        /// <param name="limit">Limit to update. Must have a non empty Id</param>
        [PublicAPI]
        public Task<SetLimitResponse<LimitContract>> UpdateAsync(LimitContract limit, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<UpdateRequest, SetLimitResponse<LimitContract>>("/api/limits/update", new UpdateRequest
            {
                Id    = limit.Id,
                Limit = limit
            }, cancellationToken);
    }

    /// <summary>
    /// Id of the limit to remove.
    /// </summary>
    public sealed class DeleteRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    public partial class LimitsApi
    {
        /// <summary>
        ///     Deletes a limit with the specified id
        /// </summary>
        [PublicAPI]
        public Task<Response.EmptyResponse> DeleteAsync(string id, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<DeleteRequest, Response.EmptyResponse>("/api/limits/delete", new DeleteRequest
            {
                Id = id
            }, cancellationToken);
    }
}
