/*
 * Data contracts for account calls, mapped to camelCase JSON by Newtonsoft attributes. Requests
 * are plain property bags. Responses derive from Response and carry an AccountContract, a
 * FieldValidationErrorSet, or both. Most responses pair a building constructor with a
 * parameterless one kept for deserialization, which leaves fields at their defaults until the
 * serializer fills them. AccountContract extends the shared identity fields in
 * AccountContractBase, AccountPublicContract exposes only that base, and AccountReducedContract
 * repeats a smaller subset on its own.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Certificates;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.Accounts
{
    /// <summary>
    /// Full account record. State, Kind and MaxIncorrectAttempts are nullable, so a payload that
    /// omits them yields null rather than a default enum member or zero. IsAnonymousAccessOnly is a
    /// plain bool and reads as false when absent.
    /// </summary>
    public sealed class AccountContract : AccountContractBase
    {
        [JsonProperty("email"), UsedImplicitly]
        public string Email { get; set; }

        [JsonProperty("phone"), UsedImplicitly]
        public string Phone { get; set; }

        [JsonProperty("state"), UsedImplicitly]
        public AccountStateContract? State { get; set; }

        [JsonProperty("kind"), UsedImplicitly]
        public AccountKindContract? Kind { get; set; }

        [JsonProperty("certificate"), UsedImplicitly]
        public CertificateReducedContract Certificate { get; set; }

        /// <summary>
        /// Stays null when the payload has no "ipRange", while an empty JSON array gives an empty
        /// array, so callers must handle both.
        /// </summary>
        [JsonProperty("ipRange"), UsedImplicitly]
        public string[] IpRange { get; set; }

        [JsonProperty("maxIncorrectAttempts"), UsedImplicitly]
        public int? MaxIncorrectAttempts { get; set; }

        [JsonProperty("isAnonymousAccessOnly"), UsedImplicitly]
        public bool IsAnonymousAccessOnly { get; set; }
    }

    /// <summary>
    /// Identity fields shared by AccountContract and AccountPublicContract. Id is a non-nullable
    /// int, so a missing "id" deserializes as 0.
    /// </summary>
    public class AccountContractBase
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }

        /// <summary>
        /// Travels under the JSON name "party", not "partyId", so renaming either side breaks the
        /// mapping.
        /// </summary>
        [JsonProperty("party"), UsedImplicitly]
        public string PartyId { get; set; }

        [JsonProperty("login"), UsedImplicitly]
        public string Login { get; set; }

        [JsonProperty("firstName"), UsedImplicitly]
        public string FirstName { get; set; }

        [JsonProperty("middleName"), UsedImplicitly]
        public string MiddleName { get; set; }

        [JsonProperty("lastName"), UsedImplicitly]
        public string LastName { get; set; }
    }

    /// <summary>
    /// Declares nothing of its own, so it serializes exactly the six base fields and none of the
    /// contact, state or certificate data.
    /// </summary>
    public class AccountPublicContract : AccountContractBase
    {}

    /// <summary>
    /// Not derived from AccountContractBase: it repeats four fields and drops party and middle
    /// name, so changes to the base don't reach it.
    /// </summary>
    public sealed class AccountReducedContract
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }

        [JsonProperty("login"), UsedImplicitly]
        public string Login { get; set; }

        [JsonProperty("firstName"), UsedImplicitly]
        public string FirstName { get; set; }

        [JsonProperty("lastName"), UsedImplicitly]
        public string LastName { get; set; }
    }

    /// <summary>
    /// Names the target user by id and carries no old password, unlike ChangePasswordRequest, which
    /// sends both old and new values.
    /// </summary>
    internal sealed class AdminChangePasswordRequest
    {
        [JsonProperty("userId"), UsedImplicitly]
        public int UserId { get; set; }

        [JsonProperty("newPassword"), UsedImplicitly]
        public string NewPassword { get; set; }
    }

    internal sealed class BlockRequest
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }
    }

    public sealed class BlockResponse : Response
    {
        public BlockResponse(AccountContract account)
        {
            Account = account;
        }

        /// <summary>
        /// Leaves Account null until the deserializer sets it.
        /// </summary>
        public BlockResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }
    }

    internal sealed class AdminChangePasswordResponse : Response
    {
        /// <summary>
        /// Starts with FieldValidationErrorSet.Empty, so an instance built without errors reports
        /// an empty set rather than null.
        /// </summary>
        public AdminChangePasswordResponse()
        {
            Errors = FieldValidationErrorSet.Empty;
        }

        /// <summary>
        /// Wraps the given sequence in a new FieldValidationErrorSet.
        /// </summary>
        public AdminChangePasswordResponse(IEnumerable<FieldValidationError> errors)
        {
            Errors = new FieldValidationErrorSet(errors);
        }

        [JsonProperty("errors"), UsedImplicitly]
        public FieldValidationErrorSet Errors { get; set; }
    }

    public sealed class ChangePasswordRequest
    {
        [JsonProperty("oldPassword"), UsedImplicitly]
        public string OldPassword { get; set; }

        [JsonProperty("newPassword"), UsedImplicitly]
        public string NewPassword { get; set; }
    }

    public sealed class ChangePasswordResponse : Response
    {
        public ChangePasswordResponse()
        {
            Errors = FieldValidationErrorSet.Empty;
        }

        public ChangePasswordResponse(IEnumerable<FieldValidationError> errors)
        {
            Errors = new FieldValidationErrorSet(errors);
        }

        [JsonProperty("errors"), UsedImplicitly]
        public FieldValidationErrorSet Errors { get; set; }
    }

    /// <summary>
    /// The password travels beside the account contract rather than inside it, since
    /// AccountContract has no password field.
    /// </summary>
    public sealed class CreateRequest
    {
        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }

        [JsonProperty("password"), UsedImplicitly]
        public string Password { get; set; }
    }

    /// <summary>
    /// Of the responses here, only this one has a constructor that sets Success itself.
    /// </summary>
    public sealed class CreateResponse : Response
    {
        /// <summary>
        /// Success path: the account is filled in and Errors is set to the empty set.
        /// </summary>
        public CreateResponse(AccountContract account)
        {
            Account = account;
            Errors = FieldValidationErrorSet.Empty;
        }

        /// <summary>
        /// Derives Success from the errors: a set with two entries makes HasAny true and Success
        /// false, and an empty set gives true. Account stays null on this path.
        /// </summary>
        public CreateResponse(FieldValidationErrorSet errors)
        {
            Errors = errors;
            Success = !Errors.HasAny;
        }

        /// <summary>
        /// Errors has no initializer here, so it stays null when the payload carries no "errors".
        /// </summary>
        public CreateResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }

        [JsonProperty("errors"), UsedImplicitly]
        public FieldValidationErrorSet Errors { get; set; }
    }

    public sealed class DeleteRequest
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }
    }

    public sealed class DeleteResponse : Response
    {
        public DeleteResponse(AccountContract account)
        {
            Account = account;
        }

        public DeleteResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }
    }

    /// <summary>
    /// ShowMe is read and written under the JSON name "types".
    /// </summary>
    public sealed class FilterParameters
    {
        [JsonProperty("types")]
        public bool ShowMe { get; set; }
    }

    /// <summary>
    /// Id is nullable, so a lookup can send a login with no id. Both fields go out as given.
    /// </summary>
    public sealed class GetRequest
    {
        [JsonProperty("id"), UsedImplicitly]
        public int? Id { get; set; }

        [JsonProperty("login"), UsedImplicitly]
        public string Login { get; set; }
    }

    public sealed class GetResponse : Response
    {
        public GetResponse(AccountContract account)
        {
            Account = account;
        }

        public GetResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }
    }

    /// <summary>
    /// Tab settings pass through as one opaque string. SaveTabsRequest sends the same "tabs" field
    /// back.
    /// </summary>
    public sealed class GetTabsResponse : Response
    {
        public GetTabsResponse(string tabsSettings)
        {
            TabsSettings = tabsSettings;
        }

        public GetTabsResponse()
        {
            // json deserialization
        }

        [JsonProperty("tabs"), UsedImplicitly]
        public string TabsSettings { get; set; }
    }

    public sealed class ResetPasswordRequest
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }
    }

    public sealed class ResetPasswordResponse : Response
    {
        public ResetPasswordResponse(AccountContract account)
        {
            Account = account;
        }

        public ResetPasswordResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }
    }

    public sealed class RestoreRequest
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }
    }

    public sealed class RestoreResponse : Response
    {
        /// <summary>
        /// A null errors argument falls back to the empty set, so Errors is never null after this
        /// constructor.
        /// </summary>
        public RestoreResponse(AccountContract account, FieldValidationErrorSet errors = null)
        {
            Account = account;
            Errors = errors ?? FieldValidationErrorSet.Empty;
        }

        public RestoreResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }

        [JsonProperty("errors"), UsedImplicitly]
        public FieldValidationErrorSet Errors { get; set; }
    }

    public sealed class SaveTabsRequest
    {
        [JsonProperty("tabs"), UsedImplicitly]
        public string Tabs { get; set; }
    }

    public sealed class UnblockRequest
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }
    }

    public sealed class UnblockResponse : Response
    {
        public UnblockResponse(AccountContract account)
        {
            Account = account;
        }

        public UnblockResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }
    }

    public sealed class UpdateRequest
    {
        /// <summary>
        /// This id is nullable and separate from Account.Id, which is a non-nullable int in the
        /// base contract. Both are sent.
        /// </summary>
        [JsonProperty("id"), UsedImplicitly]
        public int? Id { get; set; }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }
    }

    public sealed class UpdateResponse : Response
    {
        /// <summary>
        /// Same null-to-empty fallback for errors as RestoreResponse.
        /// </summary>
        public UpdateResponse(AccountContract account, FieldValidationErrorSet errors = null)
        {
            Account = account;
            Errors = errors ?? FieldValidationErrorSet.Empty;
        }

        public UpdateResponse()
        {
            // json deserialization
        }

        [JsonProperty("account"), UsedImplicitly]
        public AccountContract Account { get; set; }

        [JsonProperty("errors"), UsedImplicitly]
        public FieldValidationErrorSet Errors { get; set; }
    }
}
