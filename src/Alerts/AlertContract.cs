/*
 * One alert pushed on the alerts feed: numeric id, timestamp, type as free text, a LocalizedText
 * message and a symbol string, each under a camelCase JSON name.
 */
using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Alerts
{
    public sealed class AlertContract
    {
        [JsonProperty("id"), UsedImplicitly]
        public int Id { get; set; }

        [JsonProperty("date"), UsedImplicitly]
        public DateTime Date { get; set; }

        [JsonProperty("alertType"), UsedImplicitly]
        public string AlertType { get; set; }

        [JsonProperty("message"), UsedImplicitly]
        public LocalizedText Message { get; set; }

        [JsonProperty("symbol"), UsedImplicitly]
        public string Symbol { get; set; }
    }
}
