/*
 * Holds one document identifier, written and read by Newtonsoft.Json under the JSON key "id".
 */
namespace SELLATIX.ClientAPI.Documents.Extensions {
    public sealed class HistoryDocumentRequest {
        /// <summary>
        /// Leaves Id null until it is set, for example by the deserializer.
        /// </summary>
        public HistoryDocumentRequest()
        {
        }
        public HistoryDocumentRequest(string id)
        {
            Id = id;
        }
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
    }
}
