using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;
using System.Threading;
using System.Threading.Tasks;

namespace SELLATIX.ClientAPI.Accounts
{
    [PublicAPI]
    public sealed class AccountsApi
    {
        private readonly SellatixHttpClient http;

        private readonly Feed<AccountContract, EmptyFilterParameters> feed;

        /// <summary>
        /// Internal, so only library code creates it. The feed is registered here, before any
        /// SubscribeAsync call can use the field.
        /// </summary>
        internal AccountsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {
            this.http = http;

            // The accounts feed is registered with EmptyFilterParameters as its filter type, so
            // its subscriptions cannot be narrowed.
            this.feed = dataFeedConnection.RegisterFeed<AccountContract, EmptyFilterParameters>("accounts");
        }

        [PublicAPI]
        public Task<ISubscription<AccountContract>> SubscribeAsync(ISubscriptionListener<AccountContract> listener, string ticker = null)
        {
            // Passes EmptyFilterParameters.Default because the feed takes no real filter. Then
            // casts the feed's subscription to the public interface once the task completes;
            // ticker is forwarded as given, including null.
            return feed.SubscribeAsync(listener, ticker, EmptyFilterParameters.Default)
                .Then(subscription => (ISubscription<AccountContract>)subscription);
        }

        /// <summary>
        /// Looks an account up by numeric id only and leaves the request's Login unset. The login
        /// overload below posts to the same path and does the reverse.
        /// </summary>
        [PublicAPI]
        public Task<GetResponse> GetAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<GetRequest, GetResponse>(
                "/api/account/get",
                new GetRequest()
                {
                    Id = id
                }, cancellationToken);
        }

        [PublicAPI]
        public Task<GetResponse> GetAsync(string login, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<GetRequest, GetResponse>(
                "/api/account/get",
                new GetRequest()
                {
                    Login = login
                }, cancellationToken);
        }

        /// <summary>
        /// Posts to the current-account path without a request object. The reply is read as the
        /// same GetResponse type that GetAsync uses.
        /// </summary>
        [PublicAPI]
        public Task<GetResponse> GetCurrentAsync(string login, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<GetResponse>(
                "/api/account/current",
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sends only the contract, with no Id. The overload below posts to the same path and also
        /// sets Id.
        /// </summary>
        [PublicAPI]
        public Task<UpdateResponse> UpdateAsync(AccountContract account, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UpdateRequest, UpdateResponse>(
                "/api/account/update",
                new UpdateRequest()
                {
                    Account = account
                }, cancellationToken);
        }

        [PublicAPI]
        public Task<UpdateResponse> UpdateAsync(int id, AccountContract account, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UpdateRequest, UpdateResponse>(
                "/api/account/update",
                new UpdateRequest()
                {
                    Id = id,
                    Account = account
                }, cancellationToken);
        }

        /// <summary>
        /// Block/unblock, ban/unban and delete/restore each pair a call with its counterpart under
        /// the opposite path, and all of them send only the id.
        /// </summary>
        [PublicAPI]
        public Task<BlockResponse> BlockAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<BlockRequest, BlockResponse>(
                "/api/account/block",
                new BlockRequest()
                {
                    Id = id
                }, cancellationToken);
        }

        [PublicAPI]
        public Task<UnblockResponse> UnblockAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UnblockRequest, UnblockResponse>(
                "/api/account/unblock",
                new UnblockRequest()
                {
                    Id = id
                }, cancellationToken);
        }

        /// <summary>
        /// Internal; reuses BlockRequest and BlockResponse, so it differs from BlockAsync only in
        /// the path it posts to.
        /// </summary>
        internal Task<BlockResponse> BanAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<BlockRequest, BlockResponse>(
                "/api/account/ban",
                new BlockRequest()
                {
                    Id = id
                }, cancellationToken);
        }

        /// <summary>
        /// Internal; reuses the unblock request and response types, so it differs from UnblockAsync
        /// only in its path.
        /// </summary>
        internal Task<UnblockResponse> UnbanAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UnblockRequest, UnblockResponse>(
                "/api/account/unban",
                new UnblockRequest()
                {
                    Id = id
                }, cancellationToken);
        }

        [PublicAPI]
        public Task<DeleteResponse> DeleteAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<DeleteRequest, DeleteResponse>(
                "/api/account/delete",
                new DeleteRequest()
                {
                    Id = id
                }, cancellationToken);
        }

        [PublicAPI]
        public Task<RestoreResponse> RestoreAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<RestoreRequest, RestoreResponse>(
                "/api/account/restore",
                new RestoreRequest()
                {
                    Id = id
                }, cancellationToken);
        }

        /// <summary>
        ///     Сбрасывает пароль пользователя
        /// </summary>
        /// <param name="id">Идентификатор пользователя</param>
        [PublicAPI]
        public Task<ResetPasswordResponse> ResetPasswordAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only the id is sent; no password value travels in this request.
            return http.PostAsync<ResetPasswordRequest, ResetPasswordResponse>(
            "/api/account/resetPassword",
            new ResetPasswordRequest()
            {
                Id = id
            }, cancellationToken);
        }

        /// <summary>
        /// Internal overload that targets a user by id, sent as UserId. Unlike the public overload
        /// below, it sends no old password.
        /// </summary>
        internal Task<AdminChangePasswordResponse> ChangePasswordAsync(int id, string newPassword, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<AdminChangePasswordRequest, AdminChangePasswordResponse>(
                "/api/account/adminChangePassword",
                new AdminChangePasswordRequest
                {
                    UserId = id,
                    NewPassword = newPassword
                }, cancellationToken);
        }

        /// <summary>
        /// Меняет пароль текущего пользователя
        /// </summary>
        [PublicAPI]
        public Task<ChangePasswordResponse> ChangePasswordAsync(string oldPassword, string newPassword, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<ChangePasswordRequest, ChangePasswordResponse>(
                "/api/account/changePassword",
                new ChangePasswordRequest
                {
                    OldPassword = oldPassword,
                    NewPassword = newPassword
                }, cancellationToken);
        }

        /// <summary>
        /// Tabs travel as one opaque string. SaveTabsAsync below reads its reply as the same
        /// GetTabsResponse.
        /// </summary>
        [PublicAPI]
        public Task<GetTabsResponse> GetTabsAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<GetTabsResponse>(
               "/api/account/getTabs",
               cancellationToken: cancellationToken);
        }

        [PublicAPI]
        public Task<GetTabsResponse> SaveTabsAsync(string tabs, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<SaveTabsRequest, GetTabsResponse>(
               "/api/account/saveTabs",
               new SaveTabsRequest()
               {
                   Tabs = tabs
               }, cancellationToken);
        }
    }

    [PublicAPI]
    public class PublicAccountsApi
    {
        private readonly SellatixHttpClient http;

        private readonly Feed<AccountPublicContract, FilterParameters> feed;

        internal PublicAccountsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {
            this.http = http;

            // Registers under a separate feed name with FilterParameters as the filter type, so
            // unlike AccountsApi a subscription can be narrowed.
            this.feed = dataFeedConnection.RegisterFeed<AccountPublicContract, FilterParameters>("publicAccounts");
        }

        [PublicAPI]
        public Task<ISubscription<AccountPublicContract>> SubscribeAsync(
            ISubscriptionListener<AccountPublicContract> listener,
            FilterParameters filter = null,
            string ticker = null)
        {
            // The filter and ticker reach the feed unchanged, so a null filter is passed on as
            // null.
            return feed.SubscribeAsync(listener, ticker, filter)
                .Then(subscription => (ISubscription<AccountPublicContract>)subscription);
        }
    }
}
