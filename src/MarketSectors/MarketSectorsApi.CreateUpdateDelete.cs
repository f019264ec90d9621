/*
 * Internal create, update and delete calls for market sectors. Each method builds a request
 * object, posts it through the httpClient field to an /api/marketSector path and returns the typed
 * response. Create and update responses carry the sector and a field validation error set, while
 * delete returns a Response with nothing added. The methods are independent and need no call
 * order.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Validation;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.MarketSectors
{
    /// <summary>
    /// Represents a request to CreateAsync a market sector.
    /// </summary>
    [DebuggerDisplay("{MarketSector.Name, nq}")]
    internal sealed class CreateRequest
    {
        /// <summary>
        /// Sent under the JSON key "marketSector"; the request's debugger display reads the sector
        /// name from here.
        /// </summary>
        [JsonProperty("marketSector")]
        public MarketSectorContract MarketSector { get; set; }
    }

    internal sealed class CreateResponse : Response
    {
        /// <summary>
        /// Used when the sector is known: Errors becomes the empty set, so readers can test it
        /// without a null check.
        /// </summary>
        public CreateResponse(MarketSectorContract marketSector)
        {
            MarketSector = marketSector;
            Errors       = FieldValidationErrorSet.Empty;
        }
        /// <summary>
        /// Error path: no sector is set, and Success follows the set, so an empty set still reports
        /// true and any entry reports false.
        /// </summary>
        public CreateResponse(FieldValidationErrorSet errors)
        {
            // errors must not be null here, since HasAny is read on the next line.
            Errors  = errors;
            Success = !Errors.HasAny;
        }
        public CreateResponse() { }


        [JsonProperty("marketSector")]
        public MarketSectorContract MarketSector { get; set; }

        [JsonProperty("errors")]
        public FieldValidationErrorSet Errors { get; set; }
    }

    public sealed partial class MarketSectorsApi
    {
        /// <summary>
        /// Creates a new market sector 
        /// </summary>
        internal Task<CreateResponse> CreateAsync(MarketSectorContract marketSector, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<CreateRequest, CreateResponse>("/api/marketSector/create", new CreateRequest
            {
                MarketSector = marketSector
            }, cancellationToken);
    }

    /// <summary>
    /// Represents a request to UpdateAsync a market sector.
    /// </summary>
    internal sealed class UpdateRequest
    {
        /// <summary>
        /// The id is sent apart from the body, so UpdateAsync's id argument and MarketSector.Id are
        /// two separate values in the request.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("marketSector")]
        public MarketSectorContract MarketSector { get; set; }
    }

    /// <summary>
    /// Represents the response to the update request
    /// </summary>
    internal sealed class UpdateResponse : Response
    {
        /// <summary>
        /// Null errors become FieldValidationErrorSet.Empty, so Errors is not null after this
        /// constructor.
        /// </summary>
        public UpdateResponse(MarketSectorContract marketSector, FieldValidationErrorSet errors = null)
        {
            MarketSector = marketSector;
            Errors       = errors ?? FieldValidationErrorSet.Empty;
        }
        public UpdateResponse() { }


        [JsonProperty("marketSector")]
        public MarketSectorContract MarketSector { get; set; }

        [JsonProperty("errors")]
        public FieldValidationErrorSet Errors { get; set; }
    }

    public sealed partial class MarketSectorsApi
    {
        /// <summary>
        /// Updates a market sector
        /// </summary>
        internal Task<UpdateResponse> UpdateAsync(string id, MarketSectorContract marketSector, CancellationToken cancellationToken = default(CancellationToken))
        {
            // processErrorResponse and authorizeRequest are left at their defaults the same way on every call in this API.
            return httpClient.PostAsync<UpdateRequest, UpdateResponse>("/api/marketSector/update", new UpdateRequest
            {
                Id           = id,
                MarketSector = marketSector
            }, cancellationToken);
        }
    }

    /// <summary>
    /// Represents a request to DeleteAsync a market sector.
    /// </summary>
    internal sealed class DeleteRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// DeleteAsync leaves Force at false.
        /// </summary>
        [JsonProperty("force")]
        public bool Force { get; set; }
    }

    /// <summary>
    /// Adds nothing to Response; only the base outcome comes back.
    /// </summary>
    internal sealed class DeleteResponse : Response { }

    public sealed partial class MarketSectorsApi
    {
        /// <summary>
        /// Deletes a market sector
        /// </summary>
        internal Task<DeleteResponse> DeleteAsync(string id, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<DeleteRequest, DeleteResponse>("/api/marketSector/delete", new DeleteRequest
            {
                Id = id
            }, cancellationToken);
    }
}
