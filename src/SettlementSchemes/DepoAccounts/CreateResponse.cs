/*
 * Create result for a depo account. It carries document validation errors rather than field
 * errors, and both constructors defer to the base.
 */
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    public class CreateResponse: BaseCreateResponse<DepoAccountContract>
    {
        public CreateResponse(DepoAccountContract account, DocumentValidationErrorSet errors = null) : base(account, errors)
        {
        }
        public CreateResponse()
        {
        }
    }
}
