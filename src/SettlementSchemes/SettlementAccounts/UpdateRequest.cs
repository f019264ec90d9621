/*
 * Update-request body for a settlement account, with the account id and its new contents.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts
{
	[UsedImplicitly]
	public sealed class UpdateRequest : BaseUpdateRequest<SettlementAccountContract>
	{
	}
}
