// Stand-in of the back end server, for running the client library here: the holiday calendar, made of
// weekends and the seeded holidays. Not the real server.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Calendar
{
    public static void Map(Backend b)
    {
        var holidays = b["holidays"];
        DateTime Date(Call c) => DateTime.Parse((string)c["date"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal).Date;
        bool IsHoliday(DateTime date) => date.DayOfWeek is DayOfWeek.Saturday or DayOfWeek.Sunday || holidays.Find(date.ToString("yyyy-MM-dd")) != null;

        b.Post("/api/calendar/isHoliday", c => new { date = Backend.Timestamp(Date(c)), isHoliday = IsHoliday(Date(c)) });
        b.Post("/api/calendar/skipHoliday", c =>
        {
            var date = Date(c);
            while (IsHoliday(date))
                date = date.AddDays(1);
            return new { date = Backend.Timestamp(date) };
        });
        // Moves by the given number of working days, forward or back.
        b.Post("/api/calendar/moveDate", c =>
        {
            var date = Date(c);
            for (int days = (int)c["days"], step = Math.Sign(days); days != 0; days -= step)
                do date = date.AddDays(step); while (IsHoliday(date));
            return new { date = Backend.Timestamp(date) };
        });
        b.Post("/api/calendar/get", c =>
        {
            var (year, month) = ((int)c["year"], (int)c["month"]);
            var days = Enumerable.Range(1, DateTime.DaysInMonth(year, month)).Select(d => new DateTime(year, month, d))
                .Select(d => new { date = Backend.Timestamp(d), day = d.DayOfWeek.ToString(), isHoliday = IsHoliday(d) });
            return new { year, month, days };
        });
    }
}
