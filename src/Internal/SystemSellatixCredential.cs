/*
 * Stores a username and password and turns an authorization request into the HTTP client's admin
 * login call, returning that call's token task as is.
 */
using System.Threading;
using System.Threading.Tasks;
using SELLATIX.ClientAPI.Security;

namespace SELLATIX.ClientAPI.Internal
{
	internal sealed class SystemSellatixCredential : SellatixCredential
	{
		private readonly string username;
		private readonly string password;

		public SystemSellatixCredential(string username, string password)
		{
			this.username = username;
			this.password = password;
		}

		internal override Task<AuthorizationToken> AuthorizeAsync(SellatixHttpClient httpClient, CancellationToken cancellationToken)
		{
			// Uses the system-admin login rather than the regular user login that
			// PlainSellatixCredential uses.
			return httpClient.AuthorizeAsSystemAdminAsync(username, password, cancellationToken);
		}
	}
}
