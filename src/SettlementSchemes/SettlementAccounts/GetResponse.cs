/*
 * Get reply for settlement accounts; both of its constructors only forward to the generic base
 * reply.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
	public class GetResponse : BaseGetResponse<SettlementAccountContract>
	{
		public GetResponse(SettlementAccountContract account) : base(account)
		{
		}

		public GetResponse()
		{
		}
	}
}
