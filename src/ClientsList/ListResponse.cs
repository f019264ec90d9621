/*
 * Counterparties arrive under clientsList as an ICollection, which stays null when the payload
 * lacks that key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class ListResponse : Response
    {
        [JsonProperty("clientsList")]
        public ICollection<PartyClientContract> ClientsList { get; set; }
    }
}
