/*
 * Connection members that feed code needs: a feed state it can both read and set, the settings,
 * the access token and a way to refresh it, and a channel for reporting feed errors.
 */
using System.Runtime.CompilerServices;

namespace SELLATIX.ClientAPI.Internal
{
    internal interface ISellatixConnectionInternal
    {
        SellatixConnectionState FeedConnectionState { get; set; }

        SellatixConnectionSettings ConnectionSettings { get; }

        string AccessToken { get; }

        System.Threading.Tasks.Task RefreshAccessToken();

        void RaiseFeedError(System.Exception exception);
    }
}
