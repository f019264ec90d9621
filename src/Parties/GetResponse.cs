/*
 * Response body of a single party lookup; PartiesApi.GetAsync unwraps its Party.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class GetResponse : Response
    {

        [JsonProperty("party")]
        public PartyContract Party { get; set; }

    }
}
