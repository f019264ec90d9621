/*
 * Reply type for update, delete and restore: the counterparty plus document validation errors.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class UpdateResponse : Response
    {
        public UpdateResponse()
        {
        }

        public UpdateResponse(PartyClientContract partyClient, DocumentValidationErrorSet errors = null)
        {
            PartyClient = partyClient;
            Errors = errors ?? DocumentValidationErrorSet.Empty;
            // As in CreateResponse, Errors is made non-null first and Success is then set to the
            // negation of HasAny. Deserialized instances keep whatever the payload gives.
            Success = ! Errors.HasAny;
        }

        [JsonProperty("partyClient")]
        public PartyClientContract PartyClient { get; set; }

        [JsonProperty("errors")]
        public DocumentValidationErrorSet Errors { get; set; }
    }
}
