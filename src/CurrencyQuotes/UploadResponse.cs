/*
 * Reports an upload in two views: per file under perFile and per currency under perCurrency.
 */
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.CurrencyQuotes
{
    public sealed class UploadResponse : Response
    {
        /// <summary>
        /// Both arrays are stored as given, so either can be null if the caller passes null.
        /// Deserialized instances get them from perFile and perCurrency instead.
        /// </summary>
        public UploadResponse(UploadPerFileReportContract[] reportsPerFile, UploadPerCurrencyReport[] reportsPerCurrency)
        {
            ReportsPerFile = reportsPerFile;
            ReportsPerCurrency = reportsPerCurrency;
        }

        public UploadResponse()
        {
        }

        [JsonProperty("perFile")]
        public UploadPerFileReportContract[] ReportsPerFile { get; set; }

        [JsonProperty("perCurrency")]
        public UploadPerCurrencyReport[] ReportsPerCurrency { get; set; }
    }
}
