using JetBrains.Annotations;

namespace SELLATIX.ClientAPI
{
    /// <summary>
    /// Has only two states. Connection progress is described by SellatixConnectionState.
    /// </summary>
    [PublicAPI]
    public enum AuthState
    {
        [PublicAPI]
        Disconnected,

        [PublicAPI]
        Connected
    }
}
