/*
 * Counts the quotes added and updated for one currency, serialized as added and updated.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.CurrencyQuotes
{
    public sealed class UploadPerCurrencyReport
    {
        /// <summary>
        /// Only the currency is set here. Both counts keep their default of 0 until they are set
        /// through the properties.
        /// </summary>
        public UploadPerCurrencyReport(string currency)
        {
            Currency = currency;
        }

        public UploadPerCurrencyReport()
        {
        }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("added")]
        public int AddedQuotesCount { get; set; }

        [JsonProperty("updated")]
        public int UpdatedQuotesCount { get; set; }
    }
}
