/*
 * Internal access to log files. GetFilesAsync posts to /api/log/files and unwraps the response
 * into groups, each with a date and typed links. DownloadAsync fetches the bytes behind one link's
 * URL. Files are listed first, and a chosen LogFileLink is then passed to DownloadAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Logs
{
    internal sealed class LogFileLink
    {
        public LogFileLink(string type, string url)
        {
            Type = type;
            Url  = url;
        }
        public LogFileLink() { }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }

    internal sealed class LogFileGroup
    {
        public LogFileGroup(DateTime date, LogFileLink[] links)
        {
            Date  = date;
            Links = links;
        }
        public LogFileGroup() { }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("links")]
        public LogFileLink[] Links { get; set; }
    }

    internal sealed class LogFilesListResponse : Response
    {
        public LogFilesListResponse(LogFileGroup[] files)
        {
            Files = files;
        }
        public LogFilesListResponse() { }

        [JsonProperty("files")]
        public LogFileGroup[] Files { get; set; }
    }

    public sealed partial class LogsApi
    {
        [PublicAPI]
        internal Task<LogFileGroup[]> GetFilesAsync(string correlationId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Then replaces the response with its Files array, so callers receive the groups
            // directly and never see the response wrapper.
            return http.PostAsync<LogFilesListResponse>("/api/log/files", cancellationToken)
                       .Then(e => e.Files);
        }
    }

    public sealed partial class LogsApi
    {
        [PublicAPI]
        internal Task<byte[]> DownloadAsync(LogFileLink link)
        {
            // A plain GET on the link's Url; a null link fails here before any request is made.
            return http.GetBytesAsync(link.Url);
        }
    }
}
