namespace SELLATIX.ClientAPI {
    using JetBrains.Annotations;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the instrument filter
    /// </summary>
    public sealed class InstrumentFilter {
        
        /// <summary>
        /// Gets or sets the instrument codes to include in results
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("byCode")]
        public string[] InstrumentCodes { get; set; }

        /// <summary>
        /// Gets or sets the classes to include in results
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("byClass")]
        public string[] InstrumentClasses { get; set; }

        /// <summary>
        /// Gets or sets the sector symbols to include in results
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("bySector")]
        public string[] MarketSectors { get; set; }
    }
}
