/*
 * Data contract for a registered master agreement, carrying the same party, form, reporting and
 * instrument fields as the draft contract, plus the agreement date and without the amendment
 * fields.
 */
using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MasterAgreements.Records
{
    public sealed class MasterAgreementRecordContract : BaseDocumentContract
    {
        [UsedImplicitly]
        [JsonProperty("party1Id")]
        public string Party1Id { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2Id")]
        public string Party2Id { get; set; }

        [UsedImplicitly]
        [JsonProperty("formType")]
        public string MasterAgreementType { get; set; }

        [UsedImplicitly]
        [JsonProperty("formVersion")]
        public string MasterAgreementVersion { get; set; }

        /// <summary>
        /// DateTime is not nullable, so when the "date" key is missing the property keeps
        /// DateTime.MinValue rather than null.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("date")]
        public DateTime MasterAgreementDate { get; set; }

        [UsedImplicitly]
        [JsonProperty("isSellatixSystemReportingAgent")]
        public bool IsSellatixSystemReportingAgent { get; set; }

        [UsedImplicitly]
        [JsonProperty("tradeRepository")]
        public string TradeRepository { get; set; }

        [UsedImplicitly]
        [JsonProperty("instruments")]
        public string[] Instruments { get; set; }
    }
}
