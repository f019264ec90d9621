/*
 * One log record as JSON: identity, timestamp, a correlation value, source, level as text, owning
 * party and account, a localized message and a raw content string. Correlation is the value
 * GetChainAsync sends to fetch entries for one chain.
 */
using System;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Logs
{
    public sealed class LogEntryContract
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("timestamp")]
        public DateTime TimeStamp { get; set; }

        [JsonProperty("correlation")]
        public string Correlation { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }

        [JsonProperty("level")]
        public string Level { get; set; }

        [JsonProperty("party")]
        public string Party { get; set; }

        [JsonProperty("account")]
        public string Account { get; set; }

        [JsonProperty("message")]
        public LocalizedText Message { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
