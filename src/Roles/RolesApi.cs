/*
 * Reads and updates the roles of trader and back-office accounts over the shared HTTP client. Both
 * reads post the same GetRequest carrying the account id, and both updates wrap the whole account
 * in a request. Every trader call returns a TraderRolesResponse and every back-office call a
 * BackRolesResponse, so a read and an update of the same kind share one result type.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Roles
{
    [PublicAPI]
    public sealed class RolesApi
    {

        private readonly SellatixHttpClient http;

        internal RolesApi(SellatixHttpClient http)
        {

            this.http = http;

        }

        [PublicAPI]
        public Task<TraderRolesResponse> GetTraderRolesAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<GetRequest, TraderRolesResponse>("/api/role/getTraderRoles", new GetRequest { Id = accountId }, cancellationToken, true, true);

        [PublicAPI]
        public Task<BackRolesResponse> GetBackOfficerRolesAsync(int accountId, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<GetRequest, BackRolesResponse>("/api/role/getBackRoles", new GetRequest { Id = accountId }, cancellationToken, true, true);

        /// <summary>
        /// Sends the full account, including its Roles array, rather than a set of changes.
        /// </summary>
        [PublicAPI]
        public Task<TraderRolesResponse> UpdateTraderRolesAsync(TraderAccountContract account, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<UpdateTraderRolesRequest, TraderRolesResponse>("/api/role/updateTraderRoles", new UpdateTraderRolesRequest { Account = account }, cancellationToken, true, true);

        [PublicAPI]
        public Task<BackRolesResponse> UpdateBackOfficerRolesAsync(BackOfficerAccountContract account, CancellationToken cancellationToken = default(CancellationToken)) =>
            http.PostAsync<UpdateBackRolesRequest, BackRolesResponse>("/api/role/updateBackRoles", new UpdateBackRolesRequest { Account = account }, cancellationToken, true, true);

    }
}
