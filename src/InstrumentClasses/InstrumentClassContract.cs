/*
 * Two shapes of an instrument class. The reduced one has only an id and a localized name. The full
 * one adds a market sector, an active flag and a market data switch.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.InstrumentClasses
{
	/// <summary>
	/// Not a base of InstrumentClassContract: the two share JSON keys but not a type.
	/// </summary>
	public class InstrumentClassReducedContract
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("name")]
		public LocalizedText Name { get; set; }

	}

	public sealed class InstrumentClassContract
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("name")]
		public LocalizedText Name { get; set; }

		[JsonProperty("marketSectorId")]
		public string MarketSectorId { get; set; }

		[JsonProperty("isActive")]
		public bool IsActive { get; set; }

		[JsonProperty("enableMarketData")]
		public bool EnableMarketData { get; set; }
	}

}
