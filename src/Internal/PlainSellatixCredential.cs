/*
 * Holds a username and password and, when asked to authorize, passes them to the HTTP client's
 * regular login call, returning that call's token task without waiting on it.
 */
using System.Threading;
using System.Threading.Tasks;
using SELLATIX.ClientAPI.Security;

namespace SELLATIX.ClientAPI.Internal
{
	internal sealed class PlainSellatixCredential : SellatixCredential
	{
		private readonly string username;
		private readonly string password;

		public PlainSellatixCredential(string username, string password)
		{
			this.username = username;
			this.password = password;
		}

		internal override Task<AuthorizationToken> AuthorizeAsync(SellatixHttpClient httpClient, CancellationToken cancellationToken)
		{
			return httpClient.AuthorizeAsync(username, password, cancellationToken);
		}
	}
}
