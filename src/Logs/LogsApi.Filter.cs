/*
 * Two filter shapes for logs: FilterParameters for the live log feed and LogListRequest for paged
 * list queries. Both share the same party, account, correlation, free-text query, date and level
 * criteria under identical JSON keys, and the list request adds page and page size. Each criterion
 * may be null.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;

namespace SELLATIX.ClientAPI.Logs
{
    [UsedImplicitly]
    public sealed class FilterParameters
    {
        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("parties")]
        public string[] Parties { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("accounts")]
        public string[] Accounts { get; set; }

        /// <summary>
        /// A single correlation value, whereas parties, accounts and levels each accept several.
        /// </summary>
        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("correlation")]
        public string CorrelationId { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("query")]
        public string Query { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("date")]
        public DatetimeRange Date { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("levels")]
        public string[] Levels { get; set; }
    }

    public sealed class LogListRequest
    {
        /// <summary>
        /// An unset page stays 0, which is what ListAsync sends when it is given no request.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("page")]
        public int Page { get; set; }

        /// <summary>
        /// Nullable, unlike Page, so the page size can be left unset.
        /// </summary>
        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("pageSize")]
        public int? PageSize { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("parties")]
        public string[] Parties { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("accounts")]
        public string[] Accounts { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("correlation")]
        public string CorrelationId { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("query")]
        public string Query { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("date")]
        public DatetimeRange Date { get; set; }

        [CanBeNull]
        [UsedImplicitly]
        [JsonProperty("levels")]
        public string[] Levels { get; set; }
    }
}
