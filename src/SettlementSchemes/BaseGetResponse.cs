/*
 * Get reply carrying one record of type T under "account"; the parameterless constructor leaves it
 * unset for the JSON reader to fill.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseGetResponse<T> : Response
	{
		public BaseGetResponse(T account)
		{
			this.Account = account;
		}

		public BaseGetResponse()
		{
		}

		[UsedImplicitly]
		[JsonProperty("account")]
		public T Account { get; set; }
	}
}
