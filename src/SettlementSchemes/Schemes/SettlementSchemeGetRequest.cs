/*
 * Body of the scheme get post, holding the scheme id and the integer side as passed to GetAsync.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	public class SettlementSchemeGetRequest
	{
		[JsonProperty("id")]
		public int Id { get; set; }
		[JsonProperty("side")]
		public int Side { get; set; }
	}
}
