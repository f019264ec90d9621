/*
 * Filter shapes for quote subscriptions, serialized with Newtonsoft.Json under the names in their
 * JsonProperty attributes. Both classes have instruments, indicative, information-quote and date
 * fields. Only the own-quote filter adds states and targeted. Only the public one adds parties,
 * excludeOwn, product ids, direction and the price and nominal currency lists.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Extensions;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.Quotes
{
	public sealed class OwnQuoteFilterParameters
	{
		[JsonProperty("instruments")]
		public InstrumentFilter Instruments { get; set; }

        [JsonProperty("states")]
        public string[] States { get; set; }

        [JsonProperty("indicative")]
        public bool? Indicative { get; set; }

        [JsonProperty("isInformationQuote")]
        public bool? IsInformationQuote { get; set; }

        [JsonProperty("targeted")]
        public bool? Targeted { get; set; }

		[JsonProperty("date")]
		public DatetimeRange Date { get; set; }
	}

	public sealed class PublicQuoteFilterParameters
	{
		[UsedImplicitly, CanBeNull, JsonProperty("instruments")]
		public InstrumentFilter Instruments { get; set; }

		[UsedImplicitly, CanBeNull, JsonProperty("parties")]
		public string[] Parties { get; set; }

        [JsonProperty("indicative")]
        public bool? Indicative { get; set; }
        
        /// <summary>
        /// ExcludeOwn is a plain bool, so unlike the nullable flags it has no unset state: left
        /// alone it is false.
        /// </summary>
        [JsonProperty("excludeOwn")]
        public bool ExcludeOwn { get; set; }

		[JsonProperty("date")]
		public DatetimeRange Date { get; set; }

		[JsonProperty("productIds")]
		public string[] ProductIds { get; set; }

		/// <summary>
		/// Nullable, so a filter can leave direction unset instead of choosing one value.
		/// </summary>
		[JsonProperty("direction")]
		public OperationDirectionContract? Direction { get; set; }

		[JsonProperty("priceCurrencies")]
		public string[] PriceCurrencies { get; set; }

		[JsonProperty("nominalCurrencies")]
		public string[] NominalCurrencies { get; set; }
			
		[JsonProperty("isInformationQuote")]
		public bool? IsInformationQuote { get; set; }
	}
}
