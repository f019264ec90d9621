/*
 * Internal response carrying an array of full certificate contracts under certificates. The
 * parameterless constructor serves deserialization and leaves the array null until the payload
 * sets it.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace SELLATIX.ClientAPI.Certificates
{
    [DebuggerStepThrough]
    internal sealed class ListResponse : Response
    {
        public ListResponse(CertificateContract[] certificates)
        {
            Certificates = certificates;
        }

        public ListResponse()
        {
        }

        [JsonProperty("certificates")]
        public CertificateContract[] Certificates { get; set; }
    }
}
