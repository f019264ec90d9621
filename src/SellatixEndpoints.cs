using JetBrains.Annotations;

namespace SELLATIX.ClientAPI
{
    /// <summary>
    /// Ready-made server addresses for the three stands; the conversion is the same one used on any
    /// other address string.
    /// </summary>
    [PublicAPI]
    public static class SellatixEndpoints
    {
        /// <summary>
        /// Dev stand.
        /// </summary>
        [PublicAPI]
        public static readonly SellatixEndpoint Dev = "http://dev.trading.example";

        /// <summary>
        /// Test stand.
        /// </summary>
        [PublicAPI]
        public static readonly SellatixEndpoint Test = "http://test.trading.example";

        /// <summary>
        /// Prod stand.
        /// </summary>
        [PublicAPI]
        public static readonly SellatixEndpoint Prod = "https://trading.example";
    }
}
