namespace SELLATIX.ClientAPI {
	using System.Net;
	using JetBrains.Annotations;

	/// <summary>
	///   Settings for SELLATIX Client
	/// </summary>
	[PublicAPI]
	public sealed class SellatixConnectionSettings {

		/// <exclude />
		public SellatixConnectionSettings() {
			// All transports are allowed by default; Validate rejects only the None value.
			this.Transports = DataFeedTransport.All;
		}

		/// <summary>
		///   Gets or sets the SELLATIX API Endpoint
		/// </summary>
		[PublicAPI]
		public SellatixEndpoint Endpoint { get; set; }

		/// <summary>
		///   Gets or sets client credentials
		/// </summary>
		[PublicAPI]
		public SellatixCredential Credential { get; set; }

		/// <summary>
		///   Gets or sets available transport methods
		/// </summary>
		[PublicAPI]
		public DataFeedTransport Transports { get; set; }

		/// <summary>
		///   Gets or sets a value indicating whether to enable SignalR tracing.
		/// </summary>
		[PublicAPI]
		public bool EnableSignalRTracing { get; set; }

		/// <summary>
		///   Gets or sets a value indicating whether to enable feed message tracing.
		/// </summary>
		[PublicAPI]
		public bool EnableFeedMessageTracing { get; set; }

		/// <summary>
		///   Gets or sets the proxy URL.
		/// </summary>
		[PublicAPI]
		public string ProxyUrl { get; set; }

		/// <summary>
		///   Gets or sets a value indicating whether to bypass the proxy server for local addresses.
		/// </summary>
		[PublicAPI]
		public bool ProxyBypassOnLocal { get; set; }

		/// <summary>
		///   Gets or sets the <see cref="ICredentials" /> to authenticate.
		/// </summary>
		/// <value>The proxy credentials.</value>
		[PublicAPI]
		public ICredentials ProxyCredentials { get; set; }

		/// <summary>
		///   Gets or sets the list of proxy bypass.
		/// </summary>
		/// <value>The proxy bypass list.</value>
		[PublicAPI]
		public string[] ProxyBypassList { get; set; } = new string[0];

		/// <summary>
		/// Throws on the first missing setting, so only one problem is reported per call.
		/// </summary>
		internal void Validate() {
			if(this.Endpoint == null) {
				throw new InvalidConnectionSettingsException("Endpoint is not set");
			}

			if(this.Credential == null) {
				throw new InvalidConnectionSettingsException("Credential is not set");
			}

			// Only the exact None value is rejected; any other combination of flags passes.
			if(this.Transports == DataFeedTransport.None) {
				throw new InvalidConnectionSettingsException("No transports are allowed");
			}
		}
	}
}
