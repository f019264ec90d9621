/*
 * Common base of every position kind, holding the id, volume, currency, counterparty, type and a
 * NotCount flag.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    /// <summary>
    /// Json.NET cannot instantiate an abstract class, so every PositionContract value it reads goes
    /// through the nested converter below.
    /// </summary>
    [JsonConverter(typeof(PositionContractJsonConverter))]
    public abstract class PositionContract
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("volume")]
        public decimal Volume { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Holds the counterparty's id as a string, sent as "counterparty".
        /// </summary>
        [JsonProperty("counterparty")]
        public string CounterpartyId { get; set; }

        [JsonProperty("type")]
        public PositionTypeContract Type { get; set; }

        [JsonProperty("notCount")]
        public bool NotCount { get; set; }

        /// <summary>
        /// Picks the concrete class from the PolymorphicJsonType name each subclass carries.
        /// </summary>
        private sealed class PositionContractJsonConverter : PolymorphicJsonConverter<PositionContract>
        {
        }
    }

}
