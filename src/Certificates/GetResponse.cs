/*
 * Wraps one CertificateContract under the JSON key certificate. The empty constructor lets
 * Json.NET build the object and fill the property, and DebuggerStepThrough makes the debugger skip
 * its members.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace SELLATIX.ClientAPI.Certificates
{
    [DebuggerStepThrough]
    public sealed class GetResponse : Response
    {
        public GetResponse(CertificateContract certificate)
        {
            Certificate = certificate;
        }

        public GetResponse()
        {
        }

        [JsonProperty("certificate")]
        public CertificateContract Certificate { get; set; }
    }
}
