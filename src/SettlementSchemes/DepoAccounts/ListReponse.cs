/*
 * List result holding reduced depo account records, BaseAccountReducedContract, instead of full
 * accounts.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    public class ListReponse : BaseListResponse<BaseAccountReducedContract>
    {
        public ListReponse()
        {
        }
    }
}
