/*
 * List reply whose records arrive as a collection under the JSON key "accounts".
 */
using SELLATIX.ClientAPI.Documents.Validation;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseListResponse<TContract> : Response
	{
		[JsonProperty("accounts")]
		public ICollection<TContract> Accounts { get; set; }
	}
}
