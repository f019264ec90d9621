/*
 * Update request for a depo account; its id and account fields come from BaseUpdateRequest.
 */
namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    public sealed class UpdateRequest: BaseUpdateRequest<DepoAccountContract>
    {
    }
}
