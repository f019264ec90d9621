/*
 * FX swap instrument tagged "FxSwap". It has the same currency pair and quote basis as the
 * single-leg contract but two terms, each given as an id plus localized text.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Instruments
{
	[PolymorphicJsonType("FxSwap")]
	public sealed class FxSwapContract : InstrumentContract
	{
		[JsonProperty("mainCurrency")]
		public string MainCurrency { get; set; }

		[JsonProperty("settlementCurrency")]
		public string SettlementCurrency { get; set; }

		[JsonProperty("term1Id")]
		public string Term1Id { get; set; }

		[JsonProperty("term1")]
		public LocalizedText Term1 { get; set; }

		[JsonProperty("term2Id")]
		public string Term2Id { get; set; }

		[JsonProperty("term2")]
		public LocalizedText Term2 { get; set; }

		[JsonProperty("quoteBasis")]
		public string QuoteBasis { get; set; }
	}
}
