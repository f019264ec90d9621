/*
 * Pairs the target counterparty id with the contract values, sent as id and partyClient.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class UpdateRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("partyClient")]
        public PartyClientContract PartyClient { get; set; }
    }
}
