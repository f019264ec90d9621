/*
 * Update reply for settlement accounts that forwards both constructors, so Success follows the
 * same error-set rule as create.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
	public class UpdateResponse : BaseUpdateResponse<SettlementAccountContract>
	{
		public UpdateResponse(SettlementAccountContract account, DocumentValidationErrorSet errors = null) : base(account, errors)
		{
		}

		public UpdateResponse()
		{
		}
	}
}
