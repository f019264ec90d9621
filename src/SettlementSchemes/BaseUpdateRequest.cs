/*
 * Update-request body with the id of the record to change and its new contents under "account".
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseUpdateRequest<TAccountContract>
	{
		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("account")]
		public TAccountContract Account { get; set; }
	}
}
