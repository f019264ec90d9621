/*
 * Minimal scheme shape with id, name and description only, leaving out the party and account links
 * of SettlementSchemeContract.
 */
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	public class BaseSettlementSchemeContract
	{
		[UsedImplicitly]
		[JsonProperty("id")]
		public int Id { get; set; }

		[UsedImplicitly]
		[JsonProperty("name")]
		public string Name { get; set; }

		[UsedImplicitly]
		[JsonProperty("description")]
		public string Description { get; set; }
	}
}
