/*
 * Body of the scheme create post, with the full scheme under "scheme".
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	public class CreateRequest
	{
		[JsonProperty("scheme")]
		public SettlementSchemeContract Scheme { get; set; }
	}
}
