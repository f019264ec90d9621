/*
 * Returns the created counterparty together with document validation errors.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class CreateResponse : Response
    {
        public CreateResponse()
        {
        }

        public CreateResponse(PartyClientContract partyClient, DocumentValidationErrorSet errors = null)
        {
            PartyClient = partyClient;
            Errors = errors ?? DocumentValidationErrorSet.Empty;
            // Success is set after the null substitution above, so it reads HasAny on a non-null
            // set, and its value is the negation of Errors.HasAny. The parameterless constructor
            // sets neither Errors nor Success.
            Success = ! Errors.HasAny;
        }

        [JsonProperty("partyClient")]
        public PartyClientContract PartyClient { get; set; }

        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }
}
