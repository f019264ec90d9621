using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Chat
{
    /// <summary>
    /// The first letter of this type name is a Cyrillic С, not a Latin C; type it the same way when
    /// referring to it.
    /// </summary>
    public sealed class СonversationFilterParameters
    {
        /// <summary>
        /// Id собеседника
        /// </summary>
        [JsonProperty("accountId")]
        [UsedImplicitly]
        public int AccountId { get; set; }

        /// <summary>
        /// Сообщений в каждой пачке
        /// </summary>
        [JsonProperty("count")]
        [UsedImplicitly]
        public int Count { get; set; }
    }
}
