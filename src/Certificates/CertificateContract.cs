/*
 * Describes one registered certificate as exchanged with the server, with the JSON name each
 * property maps to under Newtonsoft.Json. Besides the X.509 identity fields it carries the owning
 * party, an active flag, four capability flags and a reduced account reference, which
 * CertificateReducedContract does not have.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Accounts;
using System;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class CertificateContract
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("party")]
        public string PartyId { get; set; }

        [JsonProperty("serial")]
        public string Serial { get; set; }

        [JsonProperty("thumbprint")]
        public string Thumbprint { get; set; }

        [JsonProperty("issuer")]
        public string Issuer { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// The validity bounds travel as notBefore and notAfter here, while the reduced contract
        /// names its bounds validFrom and validUntil. Both are non-nullable, so an absent field
        /// leaves DateTime's default value.
        /// </summary>
        [JsonProperty("notBefore")]
        public DateTime NotBefore { get; set; }

        [JsonProperty("notAfter")]
        public DateTime NotAfter { get; set; }

        [JsonProperty("isActive")]
        public bool IsActive { get; set; }

        [JsonProperty("canAuth")]
        public bool CanAuth { get; set; }

        [JsonProperty("canVise")]
        public bool CanVise { get; set; }

        [JsonProperty("canSign")]
        public bool CanSign { get; set; }

        [JsonProperty("canSettle")]
        public bool CanSettle { get; set; }

        [JsonProperty("account")]
        public AccountReducedContract Account { get; set; }
    }
}
