/*
 * Checks the calendar, currency quote and dictionary calls against the data seeded on the test
 * server, including the not-found error for unknown codes.
 */
using SELLATIX.ClientAPI;
using Xunit;

namespace ClientAPI.Tests;

public sealed class ReferenceDataTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task Calendar_counts_weekends_and_seeded_holidays()
    {
        var calendar = (await server.ConnectAsync()).Calendar;
        // A Saturday is a holiday and the Friday before it is not; skipping a holiday moves the
        // Saturday on to the Monday.
        Assert.True((await calendar.IsHolidayAsync(new DateTime(2026, 12, 5))).IsHoliday);
        Assert.False((await calendar.IsHolidayAsync(new DateTime(2026, 12, 4))).IsHoliday);
        Assert.Equal(new DateTime(2026, 12, 7), (await calendar.SkipHolidayAsync(new DateTime(2026, 12, 5))).Date);
        // Over the holidays of 31 December and 1 January and the weekend after them.
        Assert.Equal(new DateTime(2027, 1, 4), (await calendar.MoveDateAsync(new DateTime(2026, 12, 30), 1)).Date);
        // Moving back one business day from that Monday crosses the same holidays and weekend, and
        // lands on the day the forward move started from.
        Assert.Equal(new DateTime(2026, 12, 30), (await calendar.MoveDateAsync(new DateTime(2027, 1, 4), -1)).Date);

        var month = await calendar.GetAsync(2026, 12);
        Assert.Equal(Enumerable.Range(1, 31), month.Days.Select(d => d.Date.Day));
        Assert.Equal(DayOfWeek.Tuesday, month.Days[0].DayOfWeek);
        // Day 1 is a Tuesday, so the Saturdays and Sundays are days 5, 6, 12, 13, 19, 20, 26 and
        // 27; day 31 is the seeded holiday.
        Assert.Equal([5, 6, 12, 13, 19, 20, 26, 27, 31], month.Days.Where(d => d.IsHoliday).Select(d => d.Date.Day));
    }

    [Fact]
    public async Task Currency_quote_in_force_is_the_latest_on_or_before_the_date()
    {
        var quotes = (await server.ConnectAsync()).CurrencyQuotes;
        // With no quote on the requested day, the latest earlier quote is returned along with its
        // own date.
        var quote = await quotes.GetAsync("USD", new DateTime(2026, 12, 2));
        Assert.Equal(78.5m, quote.Value);
        Assert.Equal(new DateTime(2026, 12, 1), quote.Date);
        Assert.Equal(79.1m, (await quotes.GetAsync("USD", new DateTime(2026, 12, 5))).Value);
        Assert.Equal(100, (await quotes.GetAsync("JPY", new DateTime(2026, 12, 5))).Lot);

        var error = await Assert.ThrowsAsync<ApiErrorException>(() => quotes.GetAsync("XXX", new DateTime(2026, 12, 2)));
        Assert.Equal("E_NOT_FOUND", error.Error.ErrorCode);
    }

    [Fact]
    public async Task Dictionaries_are_listed_and_read_by_type()
    {
        var dictionaries = (await server.ConnectAsync()).Dictionaries;
        // Each dictionary type is listed with its name and entry count, with CURRENCY and its 2
        // entries first.
        Assert.Equal(["CURRENCY 2", "COUNTRY 1"], (await dictionaries.ListAsync()).DictionaryTypes.Select(t => t.TypeName + " " + t.Count));
        var currency = (await dictionaries.GetAsync("CURRENCY")).Dictionary;
        Assert.Equal(["RUB", "USD"], currency.Entries.Select(e => e.Value));
        Assert.Equal("Доллар США", currency.Entries[1].Description.Ru);

        var error = await Assert.ThrowsAsync<ApiErrorException>(() => dictionaries.GetAsync("UNKNOWN"));
        Assert.Equal("E_NOT_FOUND", error.Error.ErrorCode);
    }
}
