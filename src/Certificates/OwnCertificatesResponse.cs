/*
 * Returns only thumbprints, as a list of strings under thumbprints, rather than full certificate
 * contracts.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Internal;
using System.Collections.Generic;

namespace SELLATIX.ClientAPI.Certificates
{
    public sealed class OwnCertificatesResponse : Response
    {
        [JsonProperty("thumbprints")]
        public List<string> Thumbprints { get; set; }
    }
}
