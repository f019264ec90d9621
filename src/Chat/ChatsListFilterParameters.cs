/*
 * Filter carrying one integer, serialized under the JSON name count; a value that is never set
 * stays 0.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Chat
{
    public sealed class ChatsListFilterParameters
    {
        /// <summary>
        /// Количество
        /// </summary>
        [JsonProperty("count")]
        [UsedImplicitly]
        public int Count { get; set; }
    }
}
