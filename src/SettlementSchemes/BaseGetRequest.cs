/*
 * Get-request body with the record id and an integer side, both sent as JSON numbers.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public sealed class BaseGetRequest
	{
		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("side")]
		public int Side { get; set; }
	}
}
