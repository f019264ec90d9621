/*
 * Defines the JSON shape of a back trade document and a client for it at the /api/backTrade/ path.
 * BackTradeContract adds trade, party, client, pricing, settlement and reconciliation fields to
 * the shared document contract. Newtonsoft.Json reads and writes each property under the key in
 * its JsonProperty attribute, not under its C# name. BackTradeApi inherits from DocumentApiFacade
 * and adds one copy request, whose response is typed with a back trade together with a quote
 * contract.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Extensions;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.BackTrades
{
    /// <summary>
    /// Wire keys come only from the JsonProperty strings. A C# property can be renamed without
    /// changing the JSON, but editing a key string changes what is sent and what is read back.
    /// </summary>
    public sealed class BackTradeContract : BaseDocumentContract
    {
        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Serialized as "trade", not as genericTradeId.
        /// </summary>
        [JsonProperty("trade")]
        public string GenericTradeId { get; set; }

        [JsonProperty("instrument")]
        public string InstrumentId { get; set; }

        [JsonProperty("party1")]
        public string Party1Id { get; set; }

        [JsonProperty("party2")]
        public string Party2Id { get; set; }

        /// <summary>
        /// UsedImplicitly only tells JetBrains analysis that the member is reached indirectly, here
        /// by the serializer. It has no run-time effect. The two external identifiers travel as
        /// party1TradeId and party2TradeId.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("party1TradeId")]
        public string ExternalTradeIdentifier1 { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2TradeId")]
        public string ExternalTradeIdentifier2 { get; set; }

        /// <summary>
        /// Nullable, so a missing or null date in JSON reads as null instead of DateTime's default
        /// value.
        /// </summary>
        [JsonProperty("tradeDate")]
        public System.DateTime? TradeDate { get; set; }

        [JsonProperty("isPublic")]
        public bool IsPublic { get; set; }

        [UsedImplicitly]
        [JsonProperty("direction")]
        public OperationDirectionContract Direction { get; set; }

        /// <summary>
        /// These are plain bools, so when the key is absent from incoming JSON, Newtonsoft.Json
        /// leaves the property at false.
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
        [JsonProperty("hasParty2Client")]
        public bool HasParty2Client { get; set; }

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

        [UsedImplicitly]
        [JsonProperty("additionalTerms")]
        public string AdditionalTerms { get; set; }

        [UsedImplicitly]
        [JsonProperty("shortNumber")]
        public string ShortNumber { get; set; }

        [UsedImplicitly]
        [JsonProperty("checkLimits")]
        public bool CheckLimits { get; set; }

        /// <summary>
        /// Price and quantity are nullable, so an unset value stays null instead of becoming zero.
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
        public System.DateTime? SettlementDate { get; set; }

        [UsedImplicitly]
        [JsonProperty("deliveryDate")]
        public System.DateTime? DeliveryDate { get; set; }

        [UsedImplicitly]
        [JsonProperty("settlementCurrency")]
        public string SettlementCurrencyId { get; set; }

        [UsedImplicitly]
        [JsonProperty("exchangeRate")]
        public decimal? ExchangeRate { get; set; }

        [UsedImplicitly]
        [JsonProperty("securitiesTransferParty")]
        public string SecuritiesTransferParty { get; set; }

        /// <summary>
        /// The settlement schemes travel as raw XML text inside JSON strings, and nothing in this
        /// class parses them.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("party1SettlementSchemeXml")]
        public string Party1SettlementSchemeXml { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2SettlementSchemeXml")]
        public string Party2SettlementSchemeXml { get; set; }

        [JsonProperty("masterAgreement")]
        public string MasterAgreement { get; set; }

        /// <summary>
        /// A nested contract, read and written as a JSON object under reconciliationReport.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("reconciliationReport")]
        public ReconciliationReportContract ReconciliationReport { get; set; }

        [UsedImplicitly]
        [JsonProperty("middleTrade1Id")]
        public string MiddleTrade1Id { get; set; }

        [UsedImplicitly]
        [JsonProperty("middleTrade2Id")]
        public string MiddleTrade2Id { get; set; }
    }

    [PublicAPI]
    public sealed class BackTradeApi : DocumentApiFacade<BackTradeContract>
    {
        /// <summary>
        /// The constructor is internal, so only code inside the assembly that holds a
        /// SellatixHttpClient can create this class. The base path, with its trailing slash, is
        /// passed to the base class.
        /// </summary>
        internal BackTradeApi(SellatixHttpClient http)
            : base(http, "/api/backTrade/")
        {
        }

        /// <summary>
        /// Builds the copy URL with the inherited MakeUrl and posts the id and revision as a
        /// CopyDocumentRequest. Returns PostAsync's task directly, without awaiting it here.
        /// </summary>
        [PublicAPI]
        public Task<CopyDocumentResponse<BackTradeContract, QuoteContract>> CopyAsync(string id, int revision, CancellationToken cancellationToken = default)
        {
            // The two trailing true flags are passed through unchanged to SellatixHttpClient.PostAsync.
            return Http.PostAsync<CopyDocumentRequest, CopyDocumentResponse<BackTradeContract, QuoteContract>>(
                MakeUrl(DocumentOperation.Copy),
                new CopyDocumentRequest(id, revision),
                cancellationToken,
                true,
                true);
        }
    }
}
