namespace SELLATIX.ClientAPI {
    using System;

    /// <summary>
    /// The exception that is thrown when the server returns an error
    /// </summary>
    public class ApiErrorException : Exception {
        /// <summary>
        /// Keeps the whole Error so callers can read its Message and Details, not only the code.
        /// </summary>
        readonly Error error;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiErrorException"/> class with a specified <see cref="Error"/>.
        /// </summary>
        /// <param name="error">The error.</param>
        public ApiErrorException(Error error)
            : base(error.ErrorCode) {
            this.error = error;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiErrorException"/> class with a specified  <see cref="Error"/> and references to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public ApiErrorException(Error error, Exception inner)
            : base(error.ErrorCode, inner) {
            this.error = error;
        }

        /// <summary>
        ///   Error returned by API
        /// </summary>
        public Error Error { get { return this.error; } }
    }           
}
