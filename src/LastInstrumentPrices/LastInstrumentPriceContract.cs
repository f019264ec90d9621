using System;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.LastInstrumentPrices
{
    /// <summary>
    /// Latest price snapshot per instrument with best bid and offer.
    /// </summary>
    public sealed class LastInstrumentPriceContract
    {
        /// <summary>
        /// Serialized as "id" but holds the instrument id.
        /// </summary>
        [JsonProperty("id")]        // The id of the instrument
        public string InstrumentId { get; set; }

        [JsonProperty("price")]     // The last price of the instrument
        public decimal Price { get; set; }

        [JsonProperty("currency")]  // The currency of the last price instrument
        public string Currency { get; set; }

        /// <summary>
        /// Null when no previous day close is available to compare with.
        /// </summary>
        [JsonProperty("priceChangePerc")] // The last price change percentage of the instrument with regards to the previous day close
        public decimal? PriceChangePerc { get; set; }

        [JsonProperty("priceDate")] // The time of the last price
        public DateTime? PriceDate { get; set; }

        /// <summary>
        /// Nullable; absent when no last trade supplies it.
        /// </summary>
        [JsonProperty("quantity")] // The anticipated quantity for an instrument based on the last trade
        public decimal? Quantity { get; set; }

        /// <summary>
        /// Null when there is no bid on the market.
        /// </summary>
        [JsonProperty("bid")]       // The bid price that is represented best on the market
        public decimal? Bid { get; set; }

        [JsonProperty("bidPartyId")] // The best bid owner
        public string BidPartyId { get; set; }

        [JsonProperty("bidDate")] // The time the best bid was set
        public DateTime? BidDate { get; set; }

        [JsonProperty("bidChangePerc")] // Bid change percentage compared to the day before
        public decimal? BidChangePerc { get; set; }

        /// <summary>
        /// Null when there is no offer on the market.
        /// </summary>
        [JsonProperty("offer")]     // The offer price that is represented best on the market (lowest)
        public decimal? Offer { get; set; }

        [JsonProperty("offerPartyId")] // The best offer owner
        public string OfferPartyId { get; set; }

        [JsonProperty("offerDate")] // The time the best offer was set
        public DateTime? OfferDate { get; set; }

        [JsonProperty("offerChangePerc")] // Offer change percentage compared to the day before
        public decimal? OfferChangePerc { get; set; }
    }
}
