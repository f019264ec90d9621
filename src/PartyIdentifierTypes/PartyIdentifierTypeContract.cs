/*
 * One party identifier type: its code plus a short and a full localized name.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.PartyIdentifierTypes
{
    public sealed class PartyIdentifierTypeContract
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public LocalizedText Name { get; set; }

        [JsonProperty("fullName")]
        public LocalizedText FullName { get; set; }
    }
}
