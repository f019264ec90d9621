/*
 * Create reply for settlement accounts; the error-set constructor forwards to the base, which sets
 * Success from the errors.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
	public class CreateResponse : BaseCreateResponse<SettlementAccountContract>
	{
		public CreateResponse(SettlementAccountContract account, DocumentValidationErrorSet errors = null) : base(account, errors)
		{
		}

		public CreateResponse()
		{
		}
	}
}
