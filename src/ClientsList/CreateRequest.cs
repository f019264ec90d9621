/*
 * Wraps a whole counterparty contract under partyClient for creation.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class CreateRequest
    {
        [JsonProperty("partyClient")]
        public PartyClientContract PartyClient { get; set; }
    }
}
