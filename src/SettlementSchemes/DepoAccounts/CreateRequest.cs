/*
 * Create request for a depo account; all its fields come from BaseCreateRequest.
 */
namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    public class CreateRequest: BaseCreateRequest<DepoAccountContract>
    {
    }
}
