/*
 * Single-leg FX instrument tagged "FxSingleLeg": a currency pair, one term given both as an id and
 * as localized text, and a quote basis string.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Instruments
{
	[PolymorphicJsonType("FxSingleLeg")]
	public sealed class FxSingleLegContract : InstrumentContract
	{
		[JsonProperty("mainCurrency")]
		public string MainCurrency { get; set; }

		[JsonProperty("settlementCurrency")]
		public string SettlementCurrency { get; set; }

		[JsonProperty("termId")]
		public string TermId { get; set; }

		[JsonProperty("term")]
		public LocalizedText Term { get; set; }

		[JsonProperty("quoteBasis")]
		public string QuoteBasis { get; set; }
	}
}
