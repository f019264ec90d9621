/*
 * Defines the JSON shape of a trade execution report. It holds the generic trade id and final
 * trade id it refers to, both party ids, one comment per party and a content string.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.FinalTrades.TradeExecutionReports
{
    public class TradeExecutionReportContract : BaseDocumentContract
    {
        [UsedImplicitly]
        [JsonProperty("shortNumber")]
        public string ShortNumber { get; set; }

        [JsonProperty("trade")]
        public string GenericTradeId { get; set; }

        [JsonProperty("finalTradeId")]
        public string FinalTradeId { get; set; }

        [UsedImplicitly]
        [JsonProperty("party1")]
        public string Party1Id { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2")]
        public string Party2Id { get; set; }

        [JsonProperty("party1Comment")]
        public string Party1Comment { get; set; }

        [JsonProperty("party2Comment")]
        public string Party2Comment { get; set; }

        /// <summary>
        /// Content is passed through as an opaque string, and no parsing happens in this class.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
