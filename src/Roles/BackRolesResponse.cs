/*
 * Result of reading or updating back-office roles: the account plus field validation errors.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.Roles
{
    public sealed class BackRolesResponse : Response
    {
        public BackRolesResponse(BackOfficerAccountContract account, FieldValidationErrorSet errors = null)
        {

            this.Account = account;
            // Null errors become the shared Empty set, so Errors is non-null when built by this
            // constructor.
            this.Errors = errors ?? FieldValidationErrorSet.Empty;

        }
        public BackRolesResponse()
        {
        }

        [JsonProperty("account")]
        [UsedImplicitly]
        public BackOfficerAccountContract Account { get; set; }

        [JsonProperty("errors")]
        [UsedImplicitly]
        public FieldValidationErrorSet Errors { get; set; }
    }
}
