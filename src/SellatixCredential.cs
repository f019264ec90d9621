/*
 * Abstract credential whose internal AuthorizeAsync uses the connection's HTTP client to obtain an
 * AuthorizationToken for ConnectAsync. A class outside the assembly cannot override that internal
 * abstract method, so concrete credentials come from this assembly, such as those returned by
 * Plain and System.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;
using System.Threading;
using System.Threading.Tasks;

namespace SELLATIX.ClientAPI
{
    [PublicAPI]
    public abstract class SellatixCredential
    {
        internal abstract Task<AuthorizationToken> AuthorizeAsync(SellatixHttpClient httpClient, CancellationToken cancellationToken);

        protected internal SellatixCredential()
        {
        }

        [PublicAPI]
        public static SellatixCredential Plain(string username, string password)
        {
            return new PlainSellatixCredential(username, password);
        }        

        [PublicAPI]
        public static SellatixCredential System(string username, string password)
        {
            return new SystemSellatixCredential(username, password);
        }
    }
}
