/*
 * Result of updating a party: the party as returned plus its field validation errors.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class UpdateResponse : Response
    {
        public UpdateResponse()
        {
        }

        public UpdateResponse(PartyContract party, FieldValidationErrorSet errors = null)
        {
            Party  = party;
            // A null error set is replaced by the shared Empty set, so Errors is non-null when
            // built by this constructor.
            Errors = errors ?? FieldValidationErrorSet.Empty;
        }

        [JsonProperty("party")]
        public PartyContract Party { get; set; }

        [JsonProperty("errors")]
        public FieldValidationErrorSet Errors { get; set; }
    }


}
