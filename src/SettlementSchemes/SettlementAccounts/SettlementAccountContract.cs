/*
 * Settlement account with exactly the base account fields, Body included.
 */
namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
	public class SettlementAccountContract : BaseAccountContract
	{
	}
}
