/*
 * List reply whose accounts come in the reduced form, without Body.
 */
namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
	public class ListReponse : BaseListResponse<BaseAccountReducedContract>
	{
	}
}
