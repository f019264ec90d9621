/*
 * List of party identifier types, read from the "partyIdentifierTypes" JSON array.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.PartyIdentifierTypes
{
    public sealed class ListResponse : Response
    {
        [JsonProperty("partyIdentifierTypes")]
        public PartyIdentifierTypeContract[] PartyIdentifierTypes { get; set; }
    }
}
