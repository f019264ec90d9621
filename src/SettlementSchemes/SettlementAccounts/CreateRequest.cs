/*
 * Create-request body carrying one settlement account under "account".
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
	public class CreateRequest : BaseCreateRequest<SettlementAccountContract>
	{
	}
}
