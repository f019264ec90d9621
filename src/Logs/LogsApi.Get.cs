/*
 * Reads logs over HTTP. GetAsync fetches one entry by numeric id, choosing through
 * ContentInclusionMode whether content comes back, and ListAsync fetches a page of entries
 * matching a LogListRequest. Both post to /api/log paths through the http field and return
 * response types that extend Response.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Logs
{
    [DebuggerDisplay("id={Id}, includeContent={IncludeContent}")]
    public sealed class GetRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("includeContent")]
        public ContentInclusionMode IncludeContent { get; set; }
    }

    public sealed class LogEntryResponse : Response
    {
        public LogEntryResponse(LogEntryContract logEntry)
        {
            LogEntry = logEntry;
        }
        public LogEntryResponse() { }

        [UsedImplicitly]
        [JsonProperty("logEntry")]
        public LogEntryContract LogEntry { get; set; }
    }

    public sealed partial class LogsApi
    {
        /// <summary>
        /// When include is omitted, the request carries ContentInclusionMode.None.
        /// </summary>
        [PublicAPI]
        public Task<LogEntryResponse> GetAsync(int id, ContentInclusionMode include = ContentInclusionMode.None, CancellationToken cancellationToken = default(CancellationToken))
            => http.PostAsync<GetRequest, LogEntryResponse>("/api/log/get", new GetRequest
            {
                Id             = id,
                IncludeContent = include
            }, cancellationToken);
    }

    public sealed class LogListResponse : Response
    {
        /// <summary>
        /// Stores the page exactly as given; nothing here ties the length of Items to pageSize.
        /// </summary>
        public LogListResponse(LogEntryContract[] items, int page, int pageSize, int totalCount)
        {
            Items      = items;
            Page       = page;
            PageSize   = pageSize;
            TotalCount = totalCount;
        }
        public LogListResponse() { }

        [JsonProperty("items")]
        public LogEntryContract[] Items { get; set; }

        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }

    public sealed partial class LogsApi
    {
        /// <summary>
        /// A null request is replaced by a fresh LogListRequest, so the call still posts a body
        /// with page 0 and no filters set.
        /// </summary>
        [PublicAPI]
        public Task<LogListResponse> ListAsync(LogListRequest request = null, CancellationToken cancellationToken = default(CancellationToken))
            => http.PostAsync<LogListRequest, LogListResponse>("/api/log/list", request ?? new LogListRequest(), cancellationToken);
    }
}
