/*
 * Holds a text in English and Russian, read from and written to the JSON keys en and ru.
 */
namespace SELLATIX.ClientAPI {
	using Newtonsoft.Json;

	public sealed class LocalizedText {
		public LocalizedText(string en, string ru) {
			En = en;
			Ru = ru;
		}

		public LocalizedText() {}

		[JsonProperty("en")]
		public string En { get; set; }

		[JsonProperty("ru")]
		public string Ru { get; set; }

		public override string ToString()
		{
			// Uses the Russian text when the English one is null, and returns null when both are
			// null.
			return En ?? Ru;
		}
	}
}
