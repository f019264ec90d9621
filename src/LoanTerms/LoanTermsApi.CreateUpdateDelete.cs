/*
 * Internal create, update and delete calls for loan terms. Each wraps its arguments in a request
 * object and posts it through the shared httpClient field to a fixed /api/loanTerm path. Create
 * and update responses carry the loan term and a set of field validation errors, and their
 * non-default constructors derive Success from whether that set has any entries. Delete sends only
 * the id and expects a response with no fields of its own.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Validation;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.LoanTerms
{
    internal sealed class CreateRequest
    {
        [JsonProperty("loanTerm")]
        public LoanTermContract LoanTerm { get; set; }
    }

    internal sealed class CreateResponse : Response
    {
        public CreateResponse() { }
        public CreateResponse(LoanTermContract loanTerm, FieldValidationErrorSet errors = null)
        {
            LoanTerm = loanTerm;
            Errors   = errors ?? FieldValidationErrorSet.Empty;
            // Success is set after Errors so that a null errors argument, already replaced by the
            // empty set, yields true instead of a null reference.
            Success  = !Errors.HasAny;
        }

        [JsonProperty("loanTerm")]
        public LoanTermContract LoanTerm { get; set; }

        [JsonProperty("errors")]
        public FieldValidationErrorSet Errors { get; set; }
    }

    public sealed partial class LoanTermsApi
    {
        /// <summary>
        /// Creates a new loan term 
        /// </summary>
        internal Task<CreateResponse> CreateAsync(LoanTermContract loanTerm, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<CreateRequest, CreateResponse>("/api/loanTerm/create", new CreateRequest
            {
                LoanTerm = loanTerm
            }, cancellationToken);
    }

    internal sealed class UpdateRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("loanTerm")]
        public LoanTermContract LoanTerm { get; set; }
    }

    internal sealed class UpdateResponse : Response
    {
        public UpdateResponse() { }
        /// <summary>
        /// Like CreateResponse: the parameterless constructor leaves Errors null, while this one
        /// fills LoanTerm, Errors and Success.
        /// </summary>
        public UpdateResponse(LoanTermContract loanTerm, FieldValidationErrorSet errors = null)
        {
            LoanTerm = loanTerm;
            Errors   = errors ?? FieldValidationErrorSet.Empty;
            Success  = !Errors.HasAny;
        }

        [JsonProperty("loanTerm")]
        public LoanTermContract LoanTerm { get; set; }

        [JsonProperty("errors")]
        public FieldValidationErrorSet Errors { get; set; }
    }

    public sealed partial class LoanTermsApi
    {
        /// <summary>
        /// Updates a loan term
        /// </summary>
        internal Task<UpdateResponse> UpdateAsync(string id, LoanTermContract loanTerm, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id travels beside the loan term instead of being read from it, so the request
            // carries two separate values that can differ.
            return httpClient.PostAsync<UpdateRequest, UpdateResponse>("/api/loanTerm/update", new UpdateRequest
            {
                Id           = id,
                LoanTerm     = loanTerm
            }, cancellationToken);
        }
    }

    internal sealed class DeleteRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// Carries no fields beyond those of Response.
    /// </summary>
    internal sealed class DeleteResponse : Response { }

    public sealed partial class LoanTermsApi
    {
        /// <summary>
        /// Deletes a loan term
        /// </summary>
        internal Task<DeleteResponse> DeleteAsync(string id, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<DeleteRequest, DeleteResponse>("/api/loanTerm/delete", new DeleteRequest
            {
                Id = id
            }, cancellationToken);
    }
}
