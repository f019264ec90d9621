/*
 * Lookup result for one depo account; both constructors defer to BaseGetResponse.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    public class GetResponse : BaseGetResponse<DepoAccountContract>
    {
        public GetResponse(DepoAccountContract account) : base(account)
        {
        }
        public GetResponse()
        {
        }
    }
}
