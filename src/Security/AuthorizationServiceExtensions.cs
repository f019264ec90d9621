/*
 * Gets and refreshes access tokens over the SellatixHttpClient. Both login methods share one
 * private helper, which posts the credentials and a grant type to the token endpoint and turns the
 * reply into an AuthorizationToken. The refresh method posts only the refresh token to its own
 * endpoint.
 */
using System.Threading.Tasks;
using SELLATIX.ClientAPI.Internal;
using System.Threading;

namespace SELLATIX.ClientAPI.Security
{
	internal static class AuthorizationServiceExtensions
	{
		private const string GetTokenUri = "/api/token/get";
		private const string RefreshTokenUri = "/api/token/refresh";

		public static Task<AuthorizationToken> AuthorizeAsync(this SellatixHttpClient http, string username, string password, CancellationToken cancellationToken)
		{
			return http.AuthorizeAsync(OAuthGrantTypes.Password, username, password, cancellationToken);
		}

		public static Task<AuthorizationToken> AuthorizeAsSystemAdminAsync(this SellatixHttpClient http, string username, string password, CancellationToken cancellationToken)
		{
			return http.AuthorizeAsync(OAuthGrantTypes.SystemCredentials, username, password, cancellationToken);
		}

		/// <summary>
		/// Error processing is turned off for this post, so this helper reads the reply's Success
		/// flag itself. A reply with Success false becomes the exception built from its error code.
		/// </summary>
		private static Task<AuthorizationToken> AuthorizeAsync(this SellatixHttpClient http, string grantType, string username, string password, CancellationToken cancellationToken)
		{
			var task = http.PostAsync<OAuthGetTokenRequest, OAuthGetTokenResponse>(
				GetTokenUri,
				new OAuthGetTokenRequest
				{
					GrantType = grantType,
					UserName = username,
					Password = password
				},
				cancellationToken,
				processErrorResponse: false,
				authorizeRequest: true
			);

			// Only the two tokens are kept; a failed reply throws its error code.
			return task.Then(response => response.Success
				? new AuthorizationToken(response.AccessToken, response.RefreshToken)
				: throw new Error { ErrorCode = response.ErrorCode }.ToException());
		}

		public static Task<AuthorizationToken> RefreshAuthorizationTokenAsync(this SellatixHttpClient http, string refreshToken, CancellationToken cancellationToken)
		{
			// Unlike login, this passes processErrorResponse as true.
			var task = http.PostAsync<OAuthRefreshTokenRequest, OAuthRefreshTokenResponse>(
				RefreshTokenUri,
				new OAuthRefreshTokenRequest(refreshToken),
				cancellationToken,
				processErrorResponse: true,
				authorizeRequest: true
			);

			// The reply's Success flag isn't read here; only the access and refresh tokens are
			// copied into the result.
			return task.Then(response => new AuthorizationToken(response.AccessToken, response.RefreshToken));
		}
	}
}
