using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SystemManagement
{
	/// <summary>
	/// Carries the caller's reason for a mode change.
	/// </summary>
	internal sealed class ChangeModeRequest
	{
		public ChangeModeRequest(string reason)
		{
			Reason = reason;
		}

		public ChangeModeRequest()
		{
			//required for Json deserializer
		}

		[JsonProperty("reason")]
		public string Reason { get; set; }
	}

	/// <summary>
	/// Represents a response to a request to change the sysmgr operational
	/// mode.
	/// </summary>
	internal sealed class ChangeModeResponse : Response
	{
		public ChangeModeResponse(string previousMode, string currentMode, bool modeHasBeenChanged)
		{
			PreviousMode = previousMode;
			CurrentMode = currentMode;
			ModeHasBeenChanged = modeHasBeenChanged;
		}

		public ChangeModeResponse()
		{
			//required for Json deserializer
		}

		[JsonProperty("previousMode")]
		public string PreviousMode { get; set; }

		[JsonProperty("currentMode")]
		public string CurrentMode { get; set; }

		[JsonProperty("modeHasBeenChanged")]
		public bool ModeHasBeenChanged { get; set; }
	}

	/// <summary>
	/// Represents a "puff" response from sysmgr. Indicates and is confirmation
	/// that the component is running and responding to web service requests.
	/// </summary>
	internal sealed class PingResponse : Response
	{
		/// <summary>
		/// Status holds whatever the server reported and is not interpreted here.
		/// </summary>
		public PingResponse(string status)
		{
			Status = status;
		}

		public PingResponse()
		{
			//required for Json deserializer
		}

		[JsonProperty("status")]
		public string Status { get; set; }
	}

	/// <summary>
	/// Represents the response to a request to query the operational mode of
	/// sysmgr.
	/// </summary>
	internal sealed class QueryModeResponse : Response
	{
		public QueryModeResponse(string mode)
		{
			Mode = mode;
		}

		public QueryModeResponse()
		{
			//required for Json deserializer
		}

		[JsonProperty("mode")]
		public string Mode { get; set; }
	}
}
