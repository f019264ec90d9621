/*
 * Adds the fields shared by draft and registered templates to the base document contract, each
 * mapped to a JSON name. Parties, product type and master agreement are held as strings rather
 * than nested objects.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.Templates
{
	public class BaseTemplateContract : BaseDocumentContract
	{
		[UsedImplicitly, JsonProperty("name")]
		public string Name { get; set; }

		[UsedImplicitly, JsonProperty("party1")]
		public string Party1Id { get; set; }

		[UsedImplicitly, JsonProperty("party2")]
		public string Party2Id { get; set; }

		[UsedImplicitly, JsonProperty("productType")]
		public string ProductTypeId { get; set; }

		[JsonProperty("masterAgreement")]
		public string MasterAgreementCode { get; set; }

		/// <summary>
		/// A non-nullable int, so a value absent from the JSON reads as 0.
		/// </summary>
		[UsedImplicitly, JsonProperty("subscriptionDays")]
		public int SubscriptionDays { get; set; }
	}
}
