using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Accounts;
using System;

namespace SELLATIX.ClientAPI.Chat
{
    /// <summary>
    /// One row of the chat list: the partner, the latest message and the unread count.
    /// </summary>
    public sealed class ConversationListContract
    {
        /// <summary>
        /// Id диалога
        /// </summary>
        [JsonProperty("id")]
        [UsedImplicitly]
        public string Id { get; set; }

        /// <summary>
        /// Собеседник
        /// </summary>
        [JsonProperty("partner")]
        [UsedImplicitly]
        public AccountContract Partner { get; set; }

        /// <summary>
        /// Последнее сообщение диалога
        /// </summary>
        [JsonProperty("lastMessage")]
        [UsedImplicitly]
        public ChatMessageContract LastMessage { get; set; }

        /// <summary>
        /// Дата диалога
        /// </summary>
        [JsonProperty("date")]
        [UsedImplicitly]
        public DateTime Date { get; set; }

        /// <summary>
        /// Количество непрочитанных сообщений
        /// </summary>
        [JsonProperty("unread")]
        [UsedImplicitly]
        public int Unread { get; set; }
    }
}
