/*
 * Request body for updating a party: the id of the party to change and its new data, sent as "id"
 * and "party".
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class UpdateRequest
    {
        public UpdateRequest()
        {
        }

        public UpdateRequest(string id, PartyContract party)
        {
            this.Id    = id;
            this.Party = party;
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("party")]
        public PartyContract Party { get; set; }
    }
}
