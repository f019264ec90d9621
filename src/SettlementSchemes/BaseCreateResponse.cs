/*
 * Reply to a create call, holding the account and its validation errors.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseCreateResponse<TAccountContract> : Response
	{
		/// <summary>
		/// A null error set is replaced by the empty set, and Success is set to the negation of
		/// Errors.HasAny.
		/// </summary>
		public BaseCreateResponse(TAccountContract account, DocumentValidationErrorSet errors = null)
		{
			this.Account = account;
			this.Errors = errors ?? DocumentValidationErrorSet.Empty;
			this.Success = !this.Errors.HasAny;
		}

		public BaseCreateResponse()
		{
		}

		[JsonProperty("account")]
		public TAccountContract Account { get; set; }

		[JsonProperty("errors")]
		public DocumentValidationErrorSet Errors { get; set; }
	}
}
