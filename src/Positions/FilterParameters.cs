/*
 * Subscription filter for the positions feed: position types, counterparty ids and an instrument
 * filter, each sent under its own JSON name.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    public sealed class FilterParameters
    {
        [JsonProperty("types")]
        public PositionTypeContract[] Types { get; set; }

        [JsonProperty("counterparties")]
        public string[] Counterparties { get; set; }

        [JsonProperty("instruments")]
        public InstrumentFilter Instruments { get; set; }

    }
}
