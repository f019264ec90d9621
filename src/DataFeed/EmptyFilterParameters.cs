using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.DataFeed
{
    /// <summary>
    /// Filter of the feeds that take no filter parameters; a feed of this filter does not support
    /// update.
    /// </summary>
    [PublicAPI]
    public sealed class EmptyFilterParameters
    {
        [PublicAPI]
        public static readonly EmptyFilterParameters Default = new EmptyFilterParameters();
    }
}
