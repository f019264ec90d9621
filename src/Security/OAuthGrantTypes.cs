namespace SELLATIX.ClientAPI.Security
{
    /// <summary>
    /// Grant type names placed in token requests. The strings must match the server's values
    /// exactly.
    /// </summary>
    internal static class OAuthGrantTypes
    {
        /// <summary>
        ///    System credentials grant type name that specified in the
        ///    token request.
        /// </summary>
        public const string SystemCredentials = "syscredential";

        /// <summary>
        /// Password grant for the access tokens.
        /// used in Resource Owner Password
        /// Credentials Grant.
        /// </summary>
        public const string Password = "password";

        public const string Certificate = "certificate";
    }
}
