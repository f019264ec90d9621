/*
 * Reply to the scheme create and update calls, holding the scheme and its validation errors.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	public class CreateResponse : Response
	{
		/// <summary>
		/// A null error set is replaced by the empty set, and Success becomes the negation of
		/// Errors.HasAny.
		/// </summary>
		public CreateResponse(SettlementSchemeContract scheme, DocumentValidationErrorSet errors = null)
		{
			this.Scheme = scheme;
			this.Errors = errors ?? DocumentValidationErrorSet.Empty;
			this.Success = !this.Errors.HasAny;
		}

		public CreateResponse()
		{
		}

		[JsonProperty("scheme")]
		public SettlementSchemeContract Scheme { get; set; }

		[JsonProperty("errors")]
		public DocumentValidationErrorSet Errors { get; set; }
	}
}
