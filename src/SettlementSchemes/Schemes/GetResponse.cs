/*
 * Reply to a scheme get call; the scheme read from the JSON key "scheme" goes into the
 * SettlementScheme property.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	public class GetResponse : Response
	{
		public GetResponse(SettlementSchemeContract scheme)
		{
			this.SettlementScheme = scheme;
		}

		public GetResponse()
		{
		}

		[UsedImplicitly]
		[JsonProperty("scheme")]
		public SettlementSchemeContract SettlementScheme { get; set; }
	}
}
