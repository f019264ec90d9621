/*
 * Bond instrument: the InstrumentContract subtype tagged "Bond" for polymorphic JSON. It adds
 * issuer, nominal, coupon, maturity, volume and exchange data.
 */
using System;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Coupons;

namespace SELLATIX.ClientAPI.Instruments
{
	[PolymorphicJsonType("Bond")]
	public sealed class BondContract : InstrumentContract
	{
		[JsonProperty("issuerId")]
		public string IssuerId { get; set; }
		
		[JsonProperty("issuer")]
		public LocalizedText Issuer { get; set; }
		
		/// <summary>
		/// Non-nullable: a missing key leaves 0, and a JSON null here fails in Json.NET, unlike the
		/// nullable UnitNominal on EquityContract.
		/// </summary>
		[JsonProperty("unitNominalDefault")]
		public decimal UnitNominalDefault { get; set; }

		[JsonProperty("isin")]
		public string ISIN { get; set; }

		[JsonProperty("currency")]
		public string Currency { get; set; }

		[JsonProperty("couponType")]
		public string CouponType { get; set; }

		[JsonProperty("couponPeriodBasis")]
		public string CouponPeriodBasis { get; set; }

		[JsonProperty("currentCoupon")]
		public CouponContract CurrentCoupon { get; set; }

		/// <summary>
		/// Nullable, so a bond with no maturity date reads as null rather than DateTime.MinValue.
		/// </summary>
		[JsonProperty("maturity")]
		public DateTime? Maturity { get; set; }

		[JsonProperty("issuingVolume")]
		public long IssuingVolume { get; set; }

		[JsonProperty("exchangeId")]
		public string ExchangeId { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

	}
}
