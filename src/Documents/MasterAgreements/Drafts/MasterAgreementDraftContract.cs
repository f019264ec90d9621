/*
 * Data contract for a master agreement draft between two parties, extending BaseDocumentContract
 * with form type and version, reporting settings, instruments and amendment details;
 * Newtonsoft.Json maps each property by its JsonProperty key.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.MasterAgreements.Drafts
{
    public sealed class MasterAgreementDraftContract : BaseDocumentContract
    {
        [UsedImplicitly]
        [JsonProperty("party1Id")]
        public string Party1Id { get; set; }

        [UsedImplicitly]
        [JsonProperty("party2Id")]
        public string Party2Id { get; set; }

        /// <summary>
        /// The C# names differ from the JSON keys "formType" and "formVersion", so renaming the
        /// properties is safe only if the keys stay unchanged.
        /// </summary>
        [UsedImplicitly]
        [JsonProperty("formType")]
        public string MasterAgreementType { get; set; }

        [UsedImplicitly]
        [JsonProperty("formVersion")]
        public string MasterAgreementVersion { get; set; }

        [UsedImplicitly]
        [JsonProperty("isSellatixSystemReportingAgent")]
        public bool IsSellatixSystemReportingAgent { get; set; }

        [UsedImplicitly]
        [JsonProperty("tradeRepository")]
        public string TradeRepository { get; set; }

        [JsonProperty("instruments")]
        public string[] Instruments { get; set; }

        [UsedImplicitly]
        [JsonProperty("amendment")]
        public bool IsAmendment { get; set; }

        [UsedImplicitly]
        [JsonProperty("target")]
        public string TargetId { get; set; }
    }
}
