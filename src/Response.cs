namespace SELLATIX.ClientAPI {
	using JetBrains.Annotations;
	using Newtonsoft.Json;

	/// <summary>
	/// Represents the response from the server
	/// </summary>
	public abstract class Response {

		/// <exclude />
		protected Response() {
			// Success defaults to true, so a derived response reads as successful unless the JSON
			// sets success to false.
			this.Success = true;
		}

		/// <summary>
		/// Boolean that indicates whether query is successful
		/// </summary>
		[JsonProperty("success", Order = 0)]
		public bool Success {
			get;
			set;
		}

		/// <summary>
		/// Shared instance of success <see cref="Response"/>
		/// </summary>
		[PublicAPI]
		public static readonly EmptyResponse Empty = new EmptyResponse();

		/// <summary>
		/// Response to which no additional data is attached
		/// </summary>
		[PublicAPI]
		public sealed class EmptyResponse : Response {}
	}
}
