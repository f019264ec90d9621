/*
 * Reports one currency's quote for a date, with value and lot both nullable.
 */
using Newtonsoft.Json;
using System;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.CurrencyQuotes
{
    public sealed class GetEffectiveQuoteResponse : Response
    {
        /// <summary>
        /// Date is required here while value and lot may be null, so a response can name the
        /// currency and date yet carry no quote. The empty constructor serves Json.NET.
        /// </summary>
        public GetEffectiveQuoteResponse(string currencyId, DateTime date, decimal? value, int? lot)
        {
            CurrencyId = currencyId;
            Date = date;
            Value = value;
            Lot = lot;
        }

        public GetEffectiveQuoteResponse()
        {
        }

        [JsonProperty("currency")]
        public string CurrencyId { get; set; }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("value")]
        public decimal? Value { get; set; }

        [JsonProperty("lot")]
        public int? Lot { get; set; }
    }
}
