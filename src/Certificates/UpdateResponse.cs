/*
 * Returns the updated certificate together with a set of field validation errors.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;
using System.Diagnostics;

namespace SELLATIX.ClientAPI.Certificates
{
    [DebuggerStepThrough]
    public sealed class UpdateResponse : Response
    {
        public UpdateResponse(CertificateContract certificate, FieldValidationErrorSet errors = null)
        {
            Certificate = certificate;
            // A null errors argument becomes FieldValidationErrorSet.Empty, so objects built
            // through this constructor never have a null Errors. The parameterless constructor
            // skips this step, so a deserialized response without errors keeps null.
            Errors = errors ?? FieldValidationErrorSet.Empty;
        }

        public UpdateResponse()
        {
        }

        [JsonProperty("certificate")]
        public CertificateContract Certificate { get; set; }

        [JsonProperty("errors")]
        public FieldValidationErrorSet Errors { get; set; }
    }
}
