using System;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Quotes;

namespace SELLATIX.ClientAPI.Documents.MiddleTrades
{
    /// <summary>
    /// Middle trade report; identifiers are strings, while QuoteReplyContract carries its trader as
    /// an int.
    /// </summary>
    public sealed class MiddleTradeContract : BaseDocumentContract
    {
        /// <summary>
        /// User comment for a middle trade.
        /// </summary>
        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Id of the generic trade in SELLATIX Portal. Middle trade is a reports only, therefore is has no own identifiers.
        /// </summary>
        [JsonProperty("trade")]
        public string GenericTradeId { get; set; }

        /// <summary>
        /// Id of the instrument. Middle trade always contain instrument reference.
        /// </summary>
        [JsonProperty("instrument")]
        public string InstrumentId { get; set; }

        /// <summary>
        /// Id of the first party. (Sets only system administrator)
        /// </summary>
        [JsonProperty("party1")]
        public string Party1Id { get; set; }

        /// <summary>
        /// Id of the second party. (Sets only system administrator)
        /// </summary>
        [JsonProperty("party2")]
        public string Party2Id { get; set; }

        /// <summary>
        /// Identifier of the party trade. Party trade identifier is what party trade is called on another trading
        /// system or archive. Each party may have only own party trade identifier.
        /// </summary>
        [JsonProperty("partyTradeId")]
        public string ExternalTradeIdentifier { get; set; }

        /// <summary>
        /// Trade date.
        /// </summary>
        [JsonProperty("tradeDate")]
        public DateTime? TradeDate { get; set; }

        /// <summary>
        /// Plain bools in this contract deserialize as false when absent.
        /// </summary>
        [JsonProperty("isPublic")]
        public bool IsPublic { get; set; }

        [UsedImplicitly]
        [JsonProperty("direction")]
        public OperationDirectionContract Direction { get; set; }

        /// <summary>
        /// The IsPartyNClient flags are separate fields from the HasPartyNClient flags; the client
        /// code and relation fields sit with the latter.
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

        /// <summary>
        /// Client code of client party if it was specified.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("party1ClientCode")]
        public string Party1ClientCode { get; set; }

        [UsedImplicitly]
        [JsonProperty("party1ClientRelation")]
        public string Party1ClientRelation { get; set; }

        [UsedImplicitly]
        [JsonProperty("hasParty2Client")]
        public bool HasParty2Client { get; set; }

        /// <summary>
        /// Client code of client party if it was specified.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("party2ClientCode")]
        public string Party2ClientCode { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2ClientRelation")]
        public string Party2ClientRelation { get; set; }

        [UsedImplicitly]
        [JsonProperty("party1ClientRelationBasis")]
        public string Party1ClientRelationBasis { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2ClientRelationBasis")]
        public string Party2ClientRelationBasis { get; set; }

        /// <summary>
        /// Nullable prices and quantities keep "not given" distinct from zero.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("shortNumber")]
        public string ShortNumber { get; set; }

        /// <summary>
        /// Price of the trade.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("price")]
        public decimal? Price { get; set; }

        /// <summary>
        /// Count of securities in the trade.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("quantity")]
        public decimal? Quantity { get; set; }

        [UsedImplicitly]
        [JsonProperty("priceCurrency")]
        public string PriceCurrencyId { get; set; }

        [UsedImplicitly]
        [JsonProperty("deliveryMethod")]
        public string DeliveryMethod { get; set; }

        /// <summary>
        /// Settlement and delivery dates are nullable and independent; nothing here orders them.
        /// </summary>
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

        /// <summary>
        /// Ids of document templates that must be signed on this middle trade creation.
        /// </summary>
        [JsonProperty("templates")]
        public string[] TemplateIds { get; set; }

        /// <summary>
        /// Id of document template (for example, trade confirmation template).
        /// Middle trade can be signed with only one template.
        /// </summary>
        [JsonProperty("template")]
        public string TemplateId { get; set; }

        /// <summary>
        /// Id of master trade that determines terms and conditions for the current trade.
        /// </summary>
        [JsonProperty("masterAgreement")]
        public string MasterAgreement { get; set; }
    }
}
