/*
 * Defines the JSON shape of a trade amendment document. Most of its fields and keys match the back
 * trade contract, including party1TradeId and party2TradeId. It adds a finalTradeId link and an
 * isCrossTrade flag, and it has no reconciliation report or middle trade ids. TradeAmendmentsApi
 * pairs this type with its filter and with the tradeAmendments feed.
 */
using System;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Quotes;

namespace SELLATIX.ClientAPI.Documents.FinalTrades.TradeAmendments
{
    public sealed class TradeAmendmentContract : BaseDocumentContract
    {
        [UsedImplicitly]
        [JsonProperty("shortNumber")]
        public string ShortNumber { get; set; }

        /// <summary>
        /// Carries two separate links, the generic trade id under "trade" and finalTradeId, both as
        /// plain strings.
        /// </summary>
        [JsonProperty("trade")]
        public string GenericTradeId { get; set; }

        [JsonProperty("finalTradeId")]
        public string FinalTradeId { get; set; }

        [JsonProperty("instrument")]
        public string InstrumentId { get; set; }

        [JsonProperty("party1")]
        public string Party1Id { get; set; }

        [JsonProperty("party2")]
        public string Party2Id { get; set; }

        /// <summary>
        /// The keys are party1TradeId and party2TradeId, matching the back trade contract rather
        /// than the cross trade one.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("party1TradeId")]
        public string ExternalTradeIdentifier1 { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2TradeId")]
        public string ExternalTradeIdentifier2 { get; set; }

        /// <summary>
        /// DateTime comes from the using System directive. The value is null when the date is
        /// absent.
        /// </summary>
        [JsonProperty("tradeDate")]
        public DateTime? TradeDate { get; set; }

        [JsonProperty("isPublic")]
        public bool IsPublic { get; set; }

        [UsedImplicitly]
        [JsonProperty("direction")]
        public OperationDirectionContract Direction { get; set; }

        /// <summary>
        /// Client flags for each party. Each bool reads as false when its key is missing.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("isParty1Client")]
        public bool IsParty1Client { get; set; }

        [UsedImplicitly]
        [JsonProperty("isParty2Client")]
        public bool IsParty2Client { get; set; }

        [UsedImplicitly]
        [JsonProperty("hasParty1Client")]
        public bool HasParty1Client { get; set; }

        [UsedImplicitly]
        [JsonProperty("party1ClientCode")]
        public string Party1ClientCode { get; set; }

        [UsedImplicitly]
        [JsonProperty("party1ClientRelation")]
        public string Party1ClientRelation { get; set; }

        [UsedImplicitly]
        [JsonProperty("party1ClientRelationBasis")]
        public string Party1ClientRelationBasis { get; set; }

        [UsedImplicitly]
        [JsonProperty("hasParty2Client")]
        public bool HasParty2Client { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2ClientCode")]
        public string Party2ClientCode { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2ClientRelation")]
        public string Party2ClientRelation { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2ClientRelationBasis")]
        public string Party2ClientRelationBasis { get; set; }

        [UsedImplicitly]
        [JsonProperty("additionalTerms")]
        public string AdditionalTerms { get; set; }

        /// <summary>
        /// CheckLimits and IsCrossTrade are plain bools, so an absent key reads as false.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("checkLimits")]
        public bool CheckLimits { get; set; }

        [UsedImplicitly]
        [JsonProperty("isCrossTrade")]
        public bool IsCrossTrade { get; set; }

        /// <summary>
        /// Nullable decimals, so an unset price or quantity stays null instead of becoming zero.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("price")]
        public decimal? Price { get; set; }

        [UsedImplicitly]
        [JsonProperty("quantity")]
        public decimal? Quantity { get; set; }

        [UsedImplicitly]
        [JsonProperty("priceCurrency")]
        public string PriceCurrencyId { get; set; }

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

        [UsedImplicitly]
        [JsonProperty("exchangeRate")]
        public decimal? ExchangeRate { get; set; }

        /// <summary>
        /// Has no UsedImplicitly mark, but it still serializes, because the JsonProperty attribute
        /// alone drives Newtonsoft.Json.
        /// </summary>
        [JsonProperty("masterAgreement")]
        public string MasterAgreement { get; set; }

        [UsedImplicitly]
        [JsonProperty("securitiesTransferParty")]
        public string SecuritiesTransferParty { get; set; }

        /// <summary>
        /// The party settlement schemes are carried as raw XML text inside JSON strings.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("party1SettlementSchemeXml")]
        public string Party1SettlementSchemeXml { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2SettlementSchemeXml")]
        public string Party2SettlementSchemeXml { get; set; }
    }
}
