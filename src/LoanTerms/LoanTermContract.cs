/*
 * Loan term as exchanged in JSON: an id, a localized name, and a duration given as separate day
 * and month counts.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.LoanTerms
{
    public class LoanTermContract
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public LocalizedText Name { get; set; }

        [JsonProperty("termDurationDays")]
        public int TermDurationDays { get; set; }

        [JsonProperty("termDurationMonths")]
        public int TermDurationMonths { get; set; }
    }
}
