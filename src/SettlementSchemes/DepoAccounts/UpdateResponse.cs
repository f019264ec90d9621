/*
 * Update result for a depo account, carrying document validation errors; both constructors pass
 * straight through to BaseUpdateResponse.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    public class UpdateResponse : BaseUpdateResponse<DepoAccountContract>
    {
        public UpdateResponse(DepoAccountContract account, DocumentValidationErrorSet errors = null) : base(account, errors)
        {
        }
        public UpdateResponse()
        {
        }
    }
}
