using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Chat
{
    /// <summary>
    /// Body for marking a conversation read; it names the partner's account, not a message id.
    /// </summary>
    public sealed class MarkReadRequest
    {
        /// <summary>
        /// Id собеседника диалога
        /// </summary>
        [JsonProperty("accountId")]
        public int AccountId { get; set; }
    }
}
