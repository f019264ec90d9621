/*
 * Fetches the log entries for one correlation value: GetChainAsync wraps the id in a
 * LogChainRequest, posts it to /api/log/chain, and gets back a LogChainResponse holding the
 * entries as an array.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Logs
{
    [DebuggerDisplay("correlation='{Correlation}'")]
    public sealed class LogChainRequest
    {
        [JsonProperty("correlation")]
        public string Correlation { get; set; }
    }

    public sealed class LogChainResponse : Response
    {
        public LogChainResponse(LogEntryContract[] logEntries)
        {
            LogEntries = logEntries;
        }
        public LogChainResponse() { }

        [UsedImplicitly]
        [JsonProperty("logEntries")]
        public LogEntryContract[] LogEntries { get; set; }
    }

    public sealed partial class LogsApi
    {
        [PublicAPI]
        public Task<LogChainResponse> GetChainAsync(string correlationId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The correlationId argument maps to the JSON key "correlation" through
            // LogChainRequest.
            return http.PostAsync<LogChainRequest, LogChainResponse>("/api/log/chain", new LogChainRequest
            {
                Correlation = correlationId
            }, cancellationToken);
        }
    }
}
