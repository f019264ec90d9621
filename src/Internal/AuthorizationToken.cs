/*
 * Immutable pair of access and refresh token strings, stored unchecked. SellatixConnection exposes
 * the access token through its internal interface and sends the refresh token when refreshing.
 */
namespace SELLATIX.ClientAPI.Internal
{
    internal sealed class AuthorizationToken
    {
        private readonly string accessToken;
        private readonly string refreshToken;

        public AuthorizationToken(string accessToken, string refreshToken)
        {
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
        }

        public string AccessToken => accessToken;

        public string RefreshToken => refreshToken;
    }
}
