using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Accounts;

namespace SELLATIX.ClientAPI.Documents.Quotes
{
    /// <summary>
    /// Quote document exchanged as JSON with the portal; each property is bound to the server field
    /// named in its JsonProperty attribute, so renaming a property is safe but changing the
    /// attribute name breaks the wire format.
    /// </summary>
    [PublicAPI]
    public class QuoteContract : BaseDocumentContract
    {
        /// <summary>
        /// Ticker of the instrument that is requested for quote.
        /// </summary>
        [JsonProperty("instrument")]
        public string Instrument { get; set; }

        /// <summary>
        /// Id of a party that performs quoting. (Sets only system administrator)
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("trader")]
        public AccountReducedContract Trader { get; set; }

        /// <summary>
        /// Target party id of the quote. (Sets only system administrator)
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("party")]
        public string PartyId { get; set; }

        /// <summary>
        /// Counterparty ids. (Sets only system administrator)
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("counterpartyIds")]
        public IEnumerable<string> Counterparties { get; set; }

        /// <summary>
        /// Treats a null list and an empty list alike, so callers need no separate null check; it
        /// has no setter or JsonProperty attribute, yet Json.NET still writes public getters, so it
        /// is sent as "HasCounterparties".
        /// </summary>
        public bool HasCounterparties => Counterparties != null && Counterparties.Any();

        /// <summary>
        /// Plain bool, so an absent field deserializes as false rather than unknown.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("isTargeted")]
        public bool IsTargeted { get; set; }

        [UsedImplicitly]
        [JsonProperty("isDynamic")]
        public bool IsDynamic { get; set; }

        /// <summary>
        /// Links the quote to the request for quote it answers; the reply quotes feed filters on
        /// this same request id.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("quoteRequestId")]
        public string QuoteRequestId { get; set; }

        [JsonProperty("frontTradeId")]
        public string FrontTradeId { get; set; }

        /// <summary>
        /// Additional comment of the quote.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("comment")]
        public string Comment { get; set; }

        [UsedImplicitly]
        [JsonProperty("clientCode")]
        public string ClientCode { get; set; }

        /// <summary>
        /// Price value.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("price")]
        public decimal? Price { get; set; }

        /// <summary>
        /// Standard price.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("standardPrice")]
        public decimal? StandardPrice { get; set; }

        /// <summary>
        /// Count of securities.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("quantity")]
        public decimal? Quantity { get; set; }

        /// <summary>
        /// Non-nullable, so when the field is missing it takes the enum's default value rather than
        /// staying unset.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("direction")]
        public OperationDirectionContract Direction { get; set; }

        [UsedImplicitly]
        [JsonProperty("isIndicative")]
        public bool IsIndicative { get; set; }

        [UsedImplicitly]
        [JsonProperty("priceCurrency")]
        public string PriceCurrencyId { get; set; }

        [UsedImplicitly]
        [JsonProperty("nominalCurrency")]
        public string NominalCurrencyId { get; set; }

        /// <summary>
        /// Defines is a trade based on this proposal allowed to be partially executed.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("isPartialExecution")]
        public bool IsPartialExecution { get; set; }

        /// <summary>
        /// Defines does trade based on the quote performs agreed conditions.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("isInformationQuote")]
        public bool IsInformationQuote { get; set; }

        /// <summary>
        /// Kept beside ExpirationDate; both are nullable or reference types, so either may be
        /// absent in a payload.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("timeToLive")]
        public QuoteTimeToLiveContract TimeToLive { get; set; }

        [UsedImplicitly]
        [JsonProperty("expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [UsedImplicitly]
        [JsonProperty("deliveryMethod")]
        public string DeliveryMethod { get; set; }

        [UsedImplicitly]
        [JsonProperty("settlementDate")]
        public DateTime? SettlementDate { get; set; }

        [UsedImplicitly]
        [JsonProperty("deliveryDate")]
        public DateTime? DeliveryDate { get; set; }

        [UsedImplicitly]
        [JsonProperty("settlementCurrency")]
        public string SettlementCurrencyId { get; set; }

        /// <summary>
        /// Nullable so that "no rate given" stays distinct from a rate of zero.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("exchangeRate")]
        public decimal? ExchangeRate { get; set; }
    }
}
