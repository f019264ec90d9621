/*
 * Checks the log API. Each served call is logged with its account, party, source path and message.
 * Entries can be fed by level, account, query and date, listed by page, read with content, and
 * chained by correlation. Two traders make the calls, so the account filters have something to
 * tell apart.
 */
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Documents;
using SELLATIX.ClientAPI.Logs;
using Xunit;

namespace ClientAPI.Tests;

public sealed class LogsTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task Served_calls_are_logged_listed_by_page_and_filter_read_chained_and_fed()
    {
        var trader1 = await server.ConnectAsync("trader1");
        var trader2 = await server.ConnectAsync("trader2");
        var rows = new Rows<LogEntryContract>();
        await trader1.Logs.SubscribeAsync(rows, filter: new FilterParameters { Levels = ["ERROR"] });
        await rows.EndOfStreamAsync();

        await trader1.Parties.GetAsync("P1");
        await trader1.Parties.GetAsync("P2");
        await Assert.ThrowsAsync<ApiErrorException>(() => trader2.Instruments.GetAsync("NOPE"));
        // Only the refused instrument call reaches the ERROR feed; the two party reads are not
        // errors.
        await rows.WaitAsync(r => r.Current.Count == 1);
        var refused = rows.Current.Values.Single();
        Assert.Equal(("trader2", "P2", "/api/instrument/get", "instrument NOPE not found"), (refused.Account, refused.Party, refused.Source, refused.Message.En));

        // trader1 made two party reads, so a page size of 1 gives a total of 2 with one item; list
        // items carry no Content.
        var page = await trader1.Logs.ListAsync(new LogListRequest { Accounts = ["trader1"], Page = 1, PageSize = 1 });
        Assert.Equal((2, 1, 1), (page.TotalCount, page.Page, page.PageSize));
        var first = Assert.Single(page.Items);
        Assert.Equal(("P1", "INFO"), (first.Party, first.Level));
        Assert.Null(first.Content);
        Assert.Equal(refused.Id, Assert.Single((await trader1.Logs.ListAsync(new LogListRequest { Query = "not found" })).Items).Id);

        // Ids come back as strings and are parsed for GetAsync; the Document mode adds the logged
        // content, which holds the requested party id.
        var entry = (await trader1.Logs.GetAsync(int.Parse(first.Id), ContentInclusionMode.Document)).LogEntry;
        Assert.Equal(first.Correlation, entry.Correlation);
        Assert.InRange(DateTime.UtcNow - entry.TimeStamp.ToUniversalTime(), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        Assert.Contains("\"P1\"", entry.Content);
        Assert.Equal(first.Id, Assert.Single((await trader1.Logs.GetChainAsync(first.Correlation)).LogEntries).Id);
    }

    [Fact]
    public async Task Log_feed_lists_the_entries_within_its_date_window()
    {
        var trader = await server.ConnectAsync("trader2");
        // The window starts a second before the call, so the call's entry falls inside it; the
        // second subscription's window ends at that start and so stays empty.
        var start = DateTime.UtcNow.AddSeconds(-1);
        await trader.Parties.GetAsync("P2");
        var (around, before) = (new Rows<LogEntryContract>(), new Rows<LogEntryContract>());
        await trader.Logs.SubscribeAsync(around, filter: new FilterParameters { Accounts = ["trader2"], Query = "party/get", Date = new() { From = start, To = DateTime.UtcNow.AddSeconds(1) } });
        await trader.Logs.SubscribeAsync(before, filter: new FilterParameters { Query = "party/get", Date = new() { From = start.AddHours(-1), To = start } });
        await Task.WhenAll(around.EndOfStreamAsync(), before.EndOfStreamAsync());
        Assert.Equal(("trader2", "/api/party/get"), (Assert.Single(around.Current.Values).Account, around.Current.Values.Single().Source));
        Assert.Empty(before.Current);
    }
}
