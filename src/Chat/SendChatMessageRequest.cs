using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Chat
{
    /// <summary>
    /// Body for sending a message to one account.
    /// </summary>
    public sealed class SendChatMessageRequest
    {
        /// <summary>
        /// Текст сообщения
        /// </summary>
        [JsonProperty("text")]
        public string Text { get; set; }

        /// <summary>
        /// Id получателя
        /// </summary>
        [JsonProperty("receiverId")]
        public int ReceiverId { get; set; }
    }
}
