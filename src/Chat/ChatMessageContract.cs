using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Accounts;
using System;

namespace SELLATIX.ClientAPI.Chat
{
    /// <summary>
    /// One chat message between two accounts.
    /// </summary>
    public sealed class ChatMessageContract
    {
        /// <summary>
        /// Id сообщения
        /// </summary>
        [JsonProperty("id")]
        [UsedImplicitly]
        public string Id { get; set; }

        /// <summary>
        /// Прочитано
        /// </summary>
        [JsonProperty("isRead")]
        [UsedImplicitly]
        public bool IsRead { get; set; }

        /// <summary>
        /// Дата отправки сообщения
        /// </summary>
        [JsonProperty("dateTime")]
        [UsedImplicitly]
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Пользователь от которого пришло сообщение
        /// </summary>
        [JsonProperty("sender")]
        [UsedImplicitly]
        public AccountContract Sender { get; set; }

        /// <summary>
        /// Пользователь которому предназначается сообщение
        /// </summary>
        [JsonProperty("receiver")]
        [UsedImplicitly]
        public AccountContract Receiver { get; set; }

        /// <summary>
        /// Текст сообщения
        /// </summary>
        [JsonProperty("text")]
        [UsedImplicitly]
        public string Text { get; set; }
    }
}
