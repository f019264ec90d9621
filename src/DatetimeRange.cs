namespace SELLATIX.ClientAPI {
	using System;
	using Newtonsoft.Json;
	using JetBrains.Annotations;

	/// <summary>
	/// Used to indicate time interval
	/// </summary>
	[UsedImplicitly]
	public sealed class DatetimeRange {
		/// <summary>
		/// Interval start
		/// </summary>
		[JsonProperty("from")]
		public DateTime? From { get; set; }

		/// <summary>
		/// Interval end
		/// </summary>
		[JsonProperty("to")]
		public DateTime? To { get; set; }
	}
}
