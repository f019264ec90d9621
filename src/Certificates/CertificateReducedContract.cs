/*
 * Slim certificate view with identity, validity window and the four capability flags, but no
 * party, active flag or account.
 */
using Newtonsoft.Json;
using System;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class CertificateReducedContract
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("serial")]
        public string Serial { get; set; }

        [JsonProperty("thumbprint")]
        public string Thumbprint { get; set; }

        [JsonProperty("issuer")]
        public string Issuer { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// The wire names here are validFrom and validUntil, not notBefore and notAfter as in
        /// CertificateContract, so the two types can't read the same JSON date fields.
        /// </summary>
        [JsonProperty("validFrom")]
        public DateTime ValidFrom { get; set; }

        [JsonProperty("validUntil")]
        public DateTime ValidUntil { get; set; }

        [JsonProperty("canAuth")]
        public bool CanAuth { get; set; }

        [JsonProperty("canVise")]
        public bool CanVise { get; set; }

        [JsonProperty("canSign")]
        public bool CanSign { get; set; }

        [JsonProperty("canSettle")]
        public bool CanSettle { get; set; }
    }
}
