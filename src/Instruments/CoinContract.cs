/*
 * Coin instrument: the InstrumentContract subtype tagged "Coin", holding catalogue, nominal, metal
 * and physical data. Every field is a plain settable property with a camelCase JSON key.
 */
using System;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Instruments
{
	[PolymorphicJsonType("Coin")]
	public sealed class CoinContract : InstrumentContract
	{
		[JsonProperty("catalogueNumber")]
		public string CatalogueNumber { get; set; }

		[JsonProperty("category")]
		public string Category { get; set; }

		[JsonProperty("series")]
		public string Series { get; set; }

		/// <summary>
		/// Numeric, with NominalCurrency beside it. The physical measures below are strings, so
		/// whatever text arrives for them is kept unparsed.
		/// </summary>
		[JsonProperty("nominalValue")]
		public decimal NominalValue { get; set; }

		[JsonProperty("nominalCurrency")]
		public string NominalCurrency { get; set; }

		[JsonProperty("quality")]
		public string Quality { get; set; }

		[JsonProperty("metalType")]
		public string MetalType { get; set; }

		[JsonProperty("metalAssay")]
		public string MetalAssay { get; set; }

		[JsonProperty("chemicallyPureMetalContent")]
		public string ChemicallyPureMetalContent { get; set; }

		[JsonProperty("weight")]
		public string Weight { get; set; }

		[JsonProperty("diameter")]
		public string Diameter { get; set; }

		[JsonProperty("thickness")]
		public string Thickness { get; set; }

		/// <summary>
		/// A string here, unlike the numeric IssuingVolume on bonds and equities.
		/// </summary>
		[JsonProperty("issuingVolumes")]
		public string IssuingVolumes { get; set; }

		/// <summary>
		/// Nullable, so an unknown issue date reads as null.
		/// </summary>
		[JsonProperty("issueDate")]
		public DateTime? IssueDate { get; set; }

		[JsonProperty("mint")]
		public string Mint { get; set; }

		[JsonProperty("additionalInformation")]
		public string AdditionalInformation { get; set; }

		[JsonProperty("cbrUrl")]
		public string CbrUrl { get; set; }
	}
}
