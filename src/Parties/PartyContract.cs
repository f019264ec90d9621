/*
 * Shape of a party as exchanged with the server, with each property mapped to a camel-case JSON
 * name; names are localized texts, while addresses and contact details are plain strings.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class PartyContract
    {

        /// <summary>
        /// String identifier, matching the string id taken by PartiesApi.GetAsync and UpdateAsync.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("shortName")]
        public LocalizedText ShortName { get; set; }

        [JsonProperty("fullName")]
        public LocalizedText FullName { get; set; }

        [JsonProperty("postalAddress")]
        public string PostalAddress { get; set; }

        [JsonProperty("legalAddress")]
        public string LegalAddress { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("jurisdiction")]
        public string Jurisdiction { get; set; }

        [JsonProperty("organizationType")]
        public string OrganizationType { get; set; }

    }
}
