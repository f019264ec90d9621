/*
 * Delete-request body that names the record by its integer id alone.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public sealed class BaseDeleteRequest
	{
		[JsonProperty("id")]
		public int Id { get; set; }
	}
}
