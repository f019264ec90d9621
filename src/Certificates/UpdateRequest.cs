/*
 * Pairs the id of the certificate to change with a full CertificateContract holding the values
 * sent for it.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class UpdateRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("certificate")]
        public CertificateContract Certificate { get; set; }
    }
}
