/*
 * Account fields shared by the list and full views: a numeric id, name, party and description,
 * each bound to a lowercase JSON name.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseAccountReducedContract
	{
		[UsedImplicitly]
		[JsonProperty("id")]
		public int Id { get; set; }

		[UsedImplicitly]
		[JsonProperty("name")]
		public string Name { get; set; }

		[UsedImplicitly]
		[JsonProperty("party")]
		public string Party { get; set; }

		[UsedImplicitly]
		[JsonProperty("description")]
		public string Description { get; set; }
	}
}
