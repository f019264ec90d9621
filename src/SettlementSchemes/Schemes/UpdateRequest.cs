/*
 * Body of the scheme update post, with the id of the scheme to change and its new contents.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	public class UpdateRequest
	{
		[JsonProperty("id")]
		public int Id { get; set; }
		[JsonProperty("scheme")]
		public SettlementSchemeContract Scheme { get; set; }
	}
}
