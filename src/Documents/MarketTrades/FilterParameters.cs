/*
 * Holds the two JSON filter criteria for market trades: an instrument filter and a date range.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MarketTrades
{
    public sealed class FilterParameters
    {
        [JsonProperty("instruments")]
        public InstrumentFilter Instruments { get; set; }

        [JsonProperty("date")]
        public DatetimeRange Date { get; set; }
    }
}
