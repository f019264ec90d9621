/*
 * Update reply with the same shape and the same Success rule as the create reply, reached through
 * the base constructor.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseUpdateResponse<TAccountContract> : BaseCreateResponse<TAccountContract>
	{
		public BaseUpdateResponse(TAccountContract account, DocumentValidationErrorSet errors = null) : base(account, errors)
		{
		}

		public BaseUpdateResponse()
		{
		}
	}
}
