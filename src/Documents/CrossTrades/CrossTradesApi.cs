/*
 * Defines the JSON shape of a cross trade document and exposes a client for it at
 * /api/crossTrade/. The contract carries a single party id and two client codes, each with its own
 * relation, relation basis, external identifier and settlement scheme. CrossTradeApi only fixes
 * the path, so all of its operations come from DocumentApiFacade.
 */
using System.ComponentModel.DataAnnotations;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.CrossTrades
{
    /// <summary>
    /// Unlike the back trade contract, this class is not sealed.
    /// </summary>
    public class CrossTradeContract : BaseDocumentContract
    {
        [UsedImplicitly]
        [JsonProperty("shortNumber")]
        public string ShortNumber { get; set; }

        [JsonProperty("trade")]
        public string GenericTradeId { get; set; }

        [JsonProperty("instrument")]
        public string InstrumentId { get; set; }

        /// <summary>
        /// There is only one party id here. The two sides are told apart by the client codes below.
        /// </summary>
        [JsonProperty("party")]
        public string PartyId { get; set; }

        [JsonProperty("tradeDate")]
        public System.DateTime? TradeDate { get; set; }

        [UsedImplicitly]
        [JsonProperty("direction")]
        public OperationDirectionContract Direction { get; set; }

        /// <summary>
        /// Required comes from DataAnnotations, so it takes effect only where a DataAnnotations
        /// validator checks the object.
        /// </summary>
        [Required]
        [JsonProperty("partyClient1Code")]
        public string PartyClient1Code { get; set; }

        [Required]
        [JsonProperty("partyClient2Code")]
        public string PartyClient2Code { get; set; }

        [JsonProperty("partyClient1Relation")]
        public string PartyClient1Relation { get; set; }

        [JsonProperty("partyClient2Relation")]
        public string PartyClient2Relation { get; set; }

        [JsonProperty("partyClient1RelationBasis")]
        public string PartyClient1RelationBasis { get; set; }

        [JsonProperty("partyClient2RelationBasis")]
        public string PartyClient2RelationBasis { get; set; }

        /// <summary>
        /// Sent under externalTradeIdentifier1 and externalTradeIdentifier2, while the back trade
        /// and amendment contracts send the same properties as party1TradeId and party2TradeId.
        /// </summary>
        [JsonProperty("externalTradeIdentifier1")]
        public string ExternalTradeIdentifier1 { get; set; }

        [JsonProperty("externalTradeIdentifier2")]
        public string ExternalTradeIdentifier2 { get; set; }

        [JsonProperty("additionalTerms")]
        public string AdditionalTerms { get; set; }

        [JsonProperty("price")]
        public decimal? Price { get; set; }

        [JsonProperty("quantity")]
        public decimal? Quantity { get; set; }

        /// <summary>
        /// A plain bool, so it reads as false when the key is absent from incoming JSON.
        /// </summary>
        [JsonProperty("isPublic")]
        public bool IsPublic { get; set; }

        [JsonProperty("priceCurrency")]
        public string PriceCurrencyId { get; set; }

        [JsonProperty("deliveryMethod")]
        public string DeliveryMethod { get; set; }

        [JsonProperty("settlementDate")]
        public System.DateTime? SettlementDate { get; set; }

        [JsonProperty("deliveryDate")]
        public System.DateTime? DeliveryDate { get; set; }

        [JsonProperty("settlementCurrency")]
        public string SettlementCurrencyId { get; set; }

        [JsonProperty("exchangeRate")]
        public decimal? ExchangeRate { get; set; }

        [UsedImplicitly]
        [JsonProperty("securitiesTransferParty")]
        public string SecuritiesTransferParty { get; set; }

        /// <summary>
        /// These settlement schemes belong to the two clients rather than to two parties. They
        /// travel as raw XML strings.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("client1SettlementSchemeXml")]
        public string Client1SettlementSchemeXml { get; set; }

        [UsedImplicitly]
        [JsonProperty("client2SettlementSchemeXml")]
        public string Client2SettlementSchemeXml { get; set; }
    }

    [PublicAPI]
    public class CrossTradeApi : DocumentApiFacade<CrossTradeContract>
    {
        /// <summary>
        /// Only the path is set. The internal constructor keeps creation inside the assembly.
        /// </summary>
        internal CrossTradeApi(SellatixHttpClient http)
            : base(http, "/api/crossTrade/")
        {
        }
    }
}
