/*
 * Carries the certificate contract from a registration. One constructor sets it directly, and the
 * parameterless one, used for deserialization, leaves Certificate null until the payload fills it.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace SELLATIX.ClientAPI.Certificates
{
    [DebuggerStepThrough]
    public sealed class RegisterResponse : Response
    {
        public RegisterResponse(CertificateContract certificate)
        {
            Certificate = certificate;
        }

        public RegisterResponse()
        {
        }

        [JsonProperty("certificate")]
        public CertificateContract Certificate { get; set; }
    }
}
