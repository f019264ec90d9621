/*
 * Summarizes the processing of one uploaded file: its name, whether errors occurred, the rows
 * processed and a message.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.CurrencyQuotes
{
    public sealed class UploadPerFileReportContract
    {
        /// <summary>
        /// Sets all four values at once. The parameterless constructor leaves Filename and Message
        /// null, HasErrors false and RowsProcessed 0, which is what Json.NET starts from when
        /// deserializing.
        /// </summary>
        public UploadPerFileReportContract(string filename, bool hasErrors, int rowsProcessed, string message)
        {
            Filename = filename;
            HasErrors = hasErrors;
            RowsProcessed = rowsProcessed;
            Message = message;
        }

        public UploadPerFileReportContract()
        {
        }

        [JsonProperty("filename")]
        public string Filename { get; set; }

        [JsonProperty("hasErrors")]
        public bool HasErrors { get; set; }

        [JsonProperty("rowsProcessed")]
        public int RowsProcessed { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
