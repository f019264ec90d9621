/*
 * Contracts and client for a business calendar. The client can ask whether a date is a holiday,
 * get the date that results from skipping a holiday, move a date by a day count, and fetch a
 * month's days. Internal calls mark one day and download a year as raw bytes. Each call except the
 * download POSTs a small request to an /api/calendar endpoint through the shared
 * SellatixHttpClient and deserializes a typed Response; the download issues a GET and returns the
 * body as bytes. Most responses echo their inputs beside the computed value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Calendar
{
    public sealed class CalendarDayContract
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// StringEnumConverter writes the day by name, so Monday travels as "Monday" instead of the
        /// number 1.
        /// </summary>
        [JsonProperty("day"), JsonConverter(typeof (StringEnumConverter))]
        public DayOfWeek DayOfWeek { get; set; }

        [JsonProperty("isHoliday")]
        public bool IsHoliday { get; set; }
    }

    /// <summary>
    /// Month and year go out as plain ints, and nothing on this side checks their range.
    /// </summary>
    public sealed class GetCalendarRequest
    {
        [JsonProperty("month")]
        public int Month { get; set; }

        [JsonProperty("year")]
        public int Year { get; set; }
    }

    /// <summary>
    /// Echoes the requested year and month beside the day list, so a reply can be matched to its
    /// request.
    /// </summary>
    public sealed class GetCalendarResponse : Response
    {
        public GetCalendarResponse(int year, int month, CalendarDayContract[] days)
        {
            Year = year;
            Month = month;
            Days = days;
        }

        public GetCalendarResponse()
        {
            // json deserialization
        }

        [JsonProperty("year")]
        public int Year { get; set; }

        [JsonProperty("month")]
        public int Month { get; set; }

        [JsonProperty("days")]
        public CalendarDayContract[] Days { get; set; }
    }

    public sealed class IsHolidayRequest
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }
    }

    public sealed class IsHolidayResponse : Response
    {
        public IsHolidayResponse(DateTime date, bool isHoliday)
        {
            Date = date;
            IsHoliday = isHoliday;
        }

        public IsHolidayResponse()
        {
            // json deserialization
        }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("isHoliday")]
        public bool IsHoliday { get; set; }
    }

    /// <summary>
    /// Days is a signed int, so the request type allows negative day counts as well as positive
    /// ones.
    /// </summary>
    public sealed class MoveDateRequest
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("days")]
        public int Days { get; set; }
    }

    public sealed class MoveDateResponse : Response
    {
        public MoveDateResponse(DateTime date)
        {
            Date = date;
        }

        public MoveDateResponse()
        {
            // json deserialization
        }

        [JsonProperty("date")]
        public DateTime Date { get; set; }
    }

    public sealed class SkipHolidayRequest
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }
    }

    public sealed class SkipHolidayResponse : Response
    {
        public SkipHolidayResponse(DateTime date)
        {
            Date = date;
        }

        public SkipHolidayResponse()
        {
            // json deserialization
        }

        [JsonProperty("date")]
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// Internal request that sets or clears the holiday flag for one date. The reply echoes both
    /// values.
    /// </summary>
    internal sealed class UpdateDayRequest
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("isHoliday")]
        public bool IsHoliday { get; set; }
    }

    internal sealed class UpdateDayResponse : Response
    {
        public UpdateDayResponse(DateTime date, bool isHoliday)
        {
            Date = date;
            IsHoliday = isHoliday;
        }

        public UpdateDayResponse()
        {
            // json deserialization
        }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("isHoliday")]
        public bool IsHoliday { get; set; }
    }

    /// <summary>
    /// Per-file outcome of an upload: name, error flag, rows processed and a message.
    /// UploadResponse returns an array of these.
    /// </summary>
    public sealed class UploadReportContract
    {
        public UploadReportContract(string filename, bool hasErrors, int rowsProcessed, string message)
        {
            Filename = filename;
            HasErrors = hasErrors;
            RowsProcessed = rowsProcessed;
            Message = message;
        }

        public UploadReportContract()
        {
            // json deserialization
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

    internal sealed class UploadResponse : Response
    {
        public UploadResponse(UploadReportContract[] reports)
        {
            Reports = reports;
        }

        public UploadResponse()
        {
            // json deserialization
        }

        [JsonProperty("reports")]
        public UploadReportContract[] Reports { get; set; }
    }

    [PublicAPI]
    public sealed class CalendarApi
    {
        /// <summary>
        /// Shared HTTP client, used by every calendar call.
        /// </summary>
        private readonly SellatixHttpClient http;

        internal CalendarApi(SellatixHttpClient http)
        {
            this.http = http;
        }

        [PublicAPI]
        public Task<IsHolidayResponse> IsHolidayAsync(DateTime date, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Posts the date and gets back the same date with its holiday flag.
            return http.PostAsync<IsHolidayRequest, IsHolidayResponse>("/api/calendar/isHoliday", new IsHolidayRequest
            {
                Date = date,
            }, cancellationToken);
        }

        [PublicAPI]
        public Task<SkipHolidayResponse> SkipHolidayAsync(DateTime date, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns the date the server computes after skipping a holiday, wrapped in
            // SkipHolidayResponse.
            return http.PostAsync<SkipHolidayRequest, SkipHolidayResponse>("/api/calendar/skipHoliday", new SkipHolidayRequest
            {
                Date = date,
            }, cancellationToken);
        }

        [PublicAPI]
        public Task<MoveDateResponse> MoveDateAsync(DateTime date, int days, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Sends the start date and day count and returns the moved date in MoveDateResponse.
            return http.PostAsync<MoveDateRequest, MoveDateResponse>("/api/calendar/moveDate", new MoveDateRequest
            {
                Date = date,
                Days = days,
            }, cancellationToken);
        }

        /// <summary>
        /// Parameters run year then month, the same order as the response fields, while the request
        /// type declares month first. The JSON names make that order irrelevant on the wire.
        /// </summary>
        [PublicAPI]
        public Task<GetCalendarResponse> GetAsync(int year, int month, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<GetCalendarRequest, GetCalendarResponse>("/api/calendar/get", new GetCalendarRequest
            {
                Year = year,
                Month = month,
            }, cancellationToken);
        }

        internal Task<UpdateDayResponse> UpdateAsync(DateTime date, bool isHoliday, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UpdateDayRequest, UpdateDayResponse>("/api/calendar/update", new UpdateDayRequest
            {
                Date = date,
                IsHoliday = isHoliday,
            }, cancellationToken);
        }

        /// <summary>
        /// Internal: returns the raw body for one year rather than a deserialized response.
        /// </summary>
        internal Task<byte[]> DownloadAsync(int year, CancellationToken cancellationToken = default(CancellationToken))
        {
            // An int's text holds only digits and perhaps a minus sign, none of which
            // EscapeDataString changes, so the query is just year= followed by the number.
            return http.GetBytesAsync($"/api/calendar/download?year={Uri.EscapeDataString(year.ToString())}", cancellationToken);
        }
    }
}
