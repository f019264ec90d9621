/*
 * Create-request body that wraps one account of type TAccount under the JSON key "account".
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseCreateRequest<TAccount>
	{
		[JsonProperty("account")]
		public TAccount Account { get; set; }
	}
}
