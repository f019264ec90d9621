namespace SELLATIX.ClientAPI {
	using System;
	using JetBrains.Annotations;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// Represents the some error (usually returned by API request)
	/// </summary>
	public sealed class Error {
		/// <summary>
		/// Constant value for the success property of error
		/// </summary>
		[JsonProperty("success")]
		public bool Success {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets error code for generic errors
		/// </summary>
		[PublicAPI]
		[JsonProperty("error")]
		public string ErrorCode {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the error message
		/// </summary>
		[PublicAPI]
		[JsonProperty("message")]
		public LocalizedText Message {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the generic details associated with error.
		/// May be used for validation errors
		/// </summary>
		[PublicAPI]
		[CanBeNull]
		[JsonProperty("details")]
		public JToken Details {
			get;
			set;
		}

		/// <summary>
		/// Returns string of form "[xxx] message" or "[xxx]" if <see cref="Message"/> is null
		/// </summary>
		public string ToFriendlyString() {
			if(Message != null) {
				// Message is formatted through LocalizedText.ToString, so its English text is
				// shown if present, otherwise the Russian text.
				return string.Format("[{0}] {1}", ErrorCode, Message);
			}
			return string.Format("[{0}]", ErrorCode);
		}

		/// <summary>
		/// Converts to API exception
		/// </summary>
		public ApiErrorException ToException() {
			// Returns the exception without throwing it; the caller must throw it.
			return new ApiErrorException(this);
		}

		/// <summary>
		/// Converts to API exception with inner exception
		/// </summary>
		public ApiErrorException ToException(Exception innerException) {
			// Same, with the inner exception kept as the cause.
			return new ApiErrorException(this, innerException);
		}
	}
}
