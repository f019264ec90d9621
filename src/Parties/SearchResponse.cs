/*
 * Party search result; the matching parties arrive in the JSON "results" array and are exposed as
 * Parties.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class SearchResponse : Response
    {
        public SearchResponse()
        {
        }

        public SearchResponse(PartyContract[] parties) =>
            this.Parties = parties;

        [JsonProperty("results")]
        [UsedImplicitly]
        public PartyContract[] Parties { get; set; }
    }

}
