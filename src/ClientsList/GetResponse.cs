/*
 * Holds one counterparty under partyClient, which stays null when the payload omits it.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.ClientsList
{
    public sealed class GetResponse : Response
    {
        /// <summary>
        /// Контрагент
        /// </summary>
        [JsonProperty("partyClient")]
        public PartyClientContract PartyClient { get; set; }
    }
}
