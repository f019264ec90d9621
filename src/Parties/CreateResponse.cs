/*
 * Result of creating a party: the stored party plus its field validation errors.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.Parties
{
    internal sealed class CreateResponse : Response
    {
        public CreateResponse()
        {
        }

        public CreateResponse(PartyContract party, FieldValidationErrorSet errors = null)
        {

            this.Party   = party;
            // Null becomes the Empty set so HasAny can be read on the next line; e.g. new
            // CreateResponse(p) gives Success true.
            this.Errors  = errors ?? FieldValidationErrorSet.Empty;
            this.Success = !this.Errors.HasAny;

        }

        [JsonProperty("party")]
        public PartyContract Party { get; set; }

        [JsonProperty("errors")]
        public FieldValidationErrorSet Errors { get; set; }
    }


}
