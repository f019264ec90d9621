/*
 * Wraps one party in a request body that serializes as an object with a single "party" property,
 * for the create call.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    internal sealed class CreateRequest
    {
        public CreateRequest()
        {
        }

        public CreateRequest(PartyContract party) =>
            this.Party = party;

        [JsonProperty("party")]
        public PartyContract Party { get; set; }
    }
}
