/*
 * Authorization-related API error that adds no members and only passes the Error, with an optional
 * inner exception, to ApiErrorException.
 */
namespace SELLATIX.ClientAPI.Internal
{
    /// <summary>
    /// Исключение, связанное с авторизацией
    /// </summary>
    internal class AuthException : ApiErrorException
    {
        public AuthException(Error error) : base(error)
        {
        }

        public AuthException(Error error, System.Exception inner) : base(error, inner)
        {
        }
    }
}
