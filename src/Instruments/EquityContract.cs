/*
 * Equity instrument: the InstrumentContract subtype tagged "Equity", with issuer, nominal, codes,
 * currency and issue data. Unlike BondContract it has no issuer id field.
 */
using System;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Instruments
{
	[PolymorphicJsonType("Equity")]
	public sealed class EquityContract : InstrumentContract
	{

		[JsonProperty("issuer")]
		public LocalizedText Issuer { get; set; }

		/// <summary>
		/// Nullable, so a missing or null nominal reads as null, unlike the non-nullable
		/// UnitNominalDefault on BondContract.
		/// </summary>
		[JsonProperty("unitNominal")]
		public decimal? UnitNominal { get; set; }

		[JsonProperty("isin")]
		public string ISIN { get; set; }

		[JsonProperty("cfi")]
		public string CFI { get; set; }

		[JsonProperty("regnum")]
		public string Regnum { get; set; }

		[JsonProperty("currency")]
		public string Currency { get; set; }

		[JsonProperty("couponRate")]
		public decimal? CouponRate { get; set; }

		[JsonProperty("maturity")]
		public DateTime? Maturity { get; set; }

		[JsonProperty("issuingVolume")]
		public long? IssuingVolume { get; set; }

		[JsonProperty("exchangeId")]
		public string ExchangeId { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }
	}
}
