/*
 * Exercises the document collections of the client API on one shared back end. It covers final
 * trades with their amendments, terminations and execution reports; drafts made from master
 * agreement and template records; requests for quote and their replies; own and public quote
 * feeds; generic trades that group trades of each stage; and market trades. Most checks open a
 * feed with Listed, act through the collection's calls, then poll the feed with WaitAsync. Because
 * the server is shared, rows are mostly looked up by the ids a test created.
 */
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Documents;
using SELLATIX.ClientAPI.Documents.BackTrades;
using SELLATIX.ClientAPI.Documents.CrossTrades;
using SELLATIX.ClientAPI.Documents.FinalTrades;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeAmendments;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeExecutionReports;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeTerminationReports;
using SELLATIX.ClientAPI.Documents.FrontTrades;
using SELLATIX.ClientAPI.Documents.GenericTrades;
using SELLATIX.ClientAPI.Documents.MarketTrades;
using SELLATIX.ClientAPI.Documents.MasterAgreements.Drafts;
using SELLATIX.ClientAPI.Documents.MiddleTrades;
using SELLATIX.ClientAPI.Documents.QuoteRequests;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Documents.Templates.Drafts;
using Xunit;

namespace ClientAPI.Tests;

public sealed class DocumentCollectionsTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    /// <summary>
    /// Opens a feed with the given subscribe call and returns the listener only after eos, so
    /// Current already holds the initial rows. If eos does not arrive after 500 polls of 20 ms,
    /// about ten seconds, the test fails.
    /// </summary>
    private static async Task<Rows<T>> Listed<T>(Func<Rows<T>, Task> subscribe)
    {
        var rows = new Rows<T>();
        await subscribe(rows);
        await rows.EndOfStreamAsync();
        return rows;
    }

    [Fact]
    public async Task Amendments_terminations_and_execution_reports_show_on_their_feeds_by_trade()
    {
        var connection = await server.ConnectAsync();
        var final = new FinalTradeContract { InstrumentId = "SU26238", Party1Id = "P1", Party2Id = "P2" };
        // Two final trades are made from one contract. The first goes through the workflow, and
        // the second gives the report filter something to leave out and later something to switch
        // to.
        var (trade, other) = ((await connection.FinalTrades.CreateAsync(final)).Document.Id, (await connection.FinalTrades.CreateAsync(final)).Document.Id);
        // The second argument is the revision each step is made against. A new trade is read at
        // revision 1 in the generic trade test, and here the numbers run 1 to 4 across send, sign,
        // vise and accept, with both later starts made against 5.
        await connection.FinalTrades.SendAsync(trade, 1);
        await connection.FinalTrades.SignAsync(trade, 2, "signature");
        await connection.FinalTrades.ViseAsync(trade, 3, "visa");
        await connection.FinalTrades.AcceptAsync(trade, 4);
        var amendment = (await connection.FinalTrades.StartAmendAsync(trade, 5)).Amendment.Id;
        var termination = (await connection.FinalTrades.StartTerminationAsync(trade, 5)).Termination.Id;
        var report = (await connection.TradeExecutionReports.CreateAsync(new TradeExecutionReportContract { FinalTradeId = trade })).Document.Id;
        await connection.TradeExecutionReports.CreateAsync(new TradeExecutionReportContract { FinalTradeId = other });

        var amendments = await Listed<TradeAmendmentContract>(r => connection.TradeAmendmentses.SubscribeAsync(r, filter: new() { TradeId = trade }));
        var terminations = await Listed<TradeTerminationReportContract>(r => connection.TradeTerminationReports.SubscribeAsync(r, filter: new() { TradeId = trade }));
        var rows = new Rows<TradeExecutionReportContract>();
        var reports = await connection.TradeExecutionReports.SubscribeAsync(rows, filter: new() { TradeId = trade });
        await rows.EndOfStreamAsync();
        // Each filtered feed must hold exactly one row. The three single keys must be the
        // amendment, termination and report ids in that order, since the TradeId filter leaves out
        // the other trade's report.
        Assert.Equal([amendment, termination, report], new IEnumerable<string>[] { amendments.Current.Keys, terminations.Current.Keys, rows.Current.Keys }.Select(k => Assert.Single(k)));

        await connection.TradeAmendmentses.SendAsync(amendment, 1);
        await connection.TradeTerminationReports.DeleteAsync(termination, 1);
        await connection.TradeExecutionReports.SendAsync(report, 1);
        // Changes made after subscribing arrive as updates. A deleted termination stays on its
        // feed with state DELETED instead of being removed.
        await amendments.WaitAsync(r => r.Current[amendment].State.Id == "SENT");
        await terminations.WaitAsync(r => r.Current[termination].State.Id == "DELETED");
        await rows.WaitAsync(r => r.Current[report].State.Id == "SENT");

        Assert.True(reports.SupportsUpdate);
        // The filter changes on the live subscription. Afterwards the feed must hold only the
        // other trade's report, so the earlier row has to be dropped.
        await reports.UpdateAsync(new() { TradeId = other });
        await rows.WaitAsync(r => r.Current.Values.Select(v => v.FinalTradeId).SequenceEqual([other]));
    }

    /// <summary>
    /// Shared check for a draft collection and the records drafts are made from. The record feed
    /// must hold exactly one record. A new draft is created and sent, then the record is copied and
    /// an amendment is started from it, and both new drafts must appear on the drafts feed. It
    /// returns the copy and the amendment so each caller can check its own fields.
    /// </summary>
    private static async Task<(TDraft Copy, TDraft Amendment)> DraftsFollowTheirRecords<TDraft, TDraftFilter, TRecord, TRecordFilter>(
        DocumentCollection<TDraft, TDraftFilter> drafts, DocumentCollection<TRecord, TRecordFilter> records, TDraft draft,
        Func<TRecord, Task<TDraft>> copy, Func<TRecord, Task<TDraft>> amend)
        where TDraft : BaseDocumentContract where TRecord : BaseDocumentContract where TDraftFilter : class, new() where TRecordFilter : class, new()
    {
        var record = (await Listed<TRecord>(r => records.SubscribeAsync(r))).Current.Values.Single();
        var rows = await Listed<TDraft>(r => drafts.SubscribeAsync(r));
        var id = (await drafts.CreateAsync(draft)).Document.Id;
        await drafts.SendAsync(id, 1);
        // The draft must first arrive as an add and then reach SENT. Current alone would show only
        // the latest state.
        await rows.WaitAsync(r => r.Messages.Contains("add " + id) && r.Current[id].State.Id == "SENT");

        var (copied, amendment) = (await copy(record), await amend(record));
        await rows.WaitAsync(r => r.Current.ContainsKey(copied.Id) && r.Current.ContainsKey(amendment.Id));
        // Restarting on the record returns the same amendment draft one revision later, in state
        // AMEND_RESTARTED. For example, an amendment read at revision 1 comes back at revision 2.
        var restarted = (await records.RestartAmendAsync<TDraft>(record.Id, record.Revision)).Amendment;
        Assert.Equal((amendment.Id, amendment.Revision + 1, "AMEND_RESTARTED"), (restarted.Id, restarted.Revision, restarted.State.Id));
        return (copied, amendment);
    }

    [Fact]
    public async Task Master_agreement_drafts_are_worked_and_made_from_records()
    {
        var connection = await server.ConnectAsync();
        var records = connection.MasterAgreementRecords;
        var (copy, amendment) = await DraftsFollowTheirRecords(connection.MasterAgreementDrafts, records,
            new MasterAgreementDraftContract { Party1Id = "P1", Party2Id = "P2" },
            async r => (await records.CopyAsync(r.Id, r.Revision)).Copy, async r => (await records.StartAmendAsync(r.Id, r.Revision)).Amendment);
        // The copy keeps the record's second party and is not an amendment, while the amendment
        // points at MA1 as its target.
        Assert.Equal(("P2", false, true, "MA1"), (copy.Party2Id, copy.IsAmendment, amendment.IsAmendment, amendment.TargetId));
    }

    [Fact]
    public async Task Template_drafts_are_worked_and_made_from_records()
    {
        var connection = await server.ConnectAsync();
        var records = connection.TemplateRecords;
        var (copy, amendment) = await DraftsFollowTheirRecords(connection.TemplateDrafts, records, new TemplateDraftContract { Name = "Repo" },
            async r => (await records.CopyAsync(r.Id, r.Revision)).Copy, async r => (await records.StartAmendAsync(r.Id, r.Revision)).Amendment);
        Assert.Equal(("MA1", false, true, "TPL1"), (copy.MasterAgreementCode, copy.IsAmendment, amendment.IsAmendment, amendment.TargetId));
    }

    [Fact]
    public async Task Requests_for_quote_are_worked_and_their_reply_quotes_show_by_request()
    {
        var connection = await server.ConnectAsync();
        var requests = await Listed<QuoteRequestContract>(r => connection.QuoteRequests.SubscribeAsync(r));
        // Only the first request has a recipient and is sent. The second stays unsent, which gives
        // the States filter and the reply filters a row to leave out.
        var request = (await connection.QuoteRequests.CreateAsync(new QuoteRequestContract { InstrumentCode = "SU26238", Recipients = ["P2"] })).Document.Id;
        var other = (await connection.QuoteRequests.CreateAsync(new QuoteRequestContract { InstrumentCode = "GAZP" })).Document.Id;
        await connection.QuoteRequests.SendAsync(request, 1);
        await requests.WaitAsync(r => r.Current.ContainsKey(other) && r.Current[request].State.Id == "SENT");
        var sent = await Listed<QuoteRequestContract>(r => connection.QuoteRequests.SubscribeAsync(r, filter: new() { States = ["SENT"] }));
        Assert.True(sent.Current.ContainsKey(request) && !sent.Current.ContainsKey(other));

        var replies = await Listed<QuoteContract>(r => connection.Quotes.SubscribeToReplyQuotesAsync(r, filter: new() { QuoteRequestId = request }));
        var otherReplies = await Listed<QuoteContract>(r => connection.Quotes.SubscribeToReplyQuotesAsync(r, filter: new() { QuoteRequestId = other }));
        var trader2 = await server.ConnectAsync("trader2");
        // trader2 answers the first request with a quote linked by QuoteRequestId. The quote
        // appears only on the reply feed filtered by that request, and that request's RepliesCount
        // rises to 1 while the other stays at 0.
        var quote = (await trader2.Quotes.CreateAsync(new QuoteContract { Instrument = "SU26238", QuoteRequestId = request, Price = 61.3m })).Document.Id;
        await replies.WaitAsync(r => r.Current.ContainsKey(quote));
        Assert.Empty(otherReplies.Current);
        await requests.WaitAsync(r => r.Current[request].RepliesCount == 1);
        Assert.Equal(0, requests.Current[other].RepliesCount);
    }

    [Fact]
    public async Task Own_and_public_quote_feeds_show_quotes_created_and_cancelled()
    {
        var connection = await server.ConnectAsync();
        // The trader2 quote exists before any feed opens, so it must come with the initial rows:
        // on the public feeds, but not on trader1's own feed.
        var theirs = (await (await server.ConnectAsync("trader2")).Quotes.CreateAsync(new QuoteContract { Instrument = "GAZP" })).Document.Id;
        var own = await Listed<QuoteContract>(r => connection.Quotes.SubscribeToOwnQuotesAsync(r));
        var all = await Listed<QuoteContract>(r => connection.Quotes.SubscribeToPublicQuotesAsync(r));
        // ExcludeOwn drops the caller's quotes from the public feed. The instrument argument on
        // the next line narrows the public feed to GAZP.
        var others = await Listed<QuoteContract>(r => connection.Quotes.SubscribeToPublicQuotesAsync(r, filter: new() { ExcludeOwn = true }));
        var gazp = await Listed<QuoteContract>(r => connection.Quotes.SubscribeToPublicQuotesAsync(r, "GAZP"));
        Assert.True(all.Current.ContainsKey(theirs) && !own.Current.ContainsKey(theirs));

        var mine = (await connection.Quotes.CreateAsync(new QuoteContract { Instrument = "SU26238" })).Document.Id;
        await connection.Quotes.SendAsync(mine, 1);
        await connection.Quotes.CancelAsync(mine, 2);
        foreach (var rows in new[] { own, all })
            await rows.WaitAsync(r => r.Messages.Contains("add " + mine) && r.Messages.Contains("update " + mine) && r.Current[mine].State.Id == "CANCELLED");
        // The feeds that exclude own quotes or hold only GAZP must still show the trader2 GAZP
        // quote. They must never receive the caller's SU26238 quote.
        foreach (var rows in new[] { others, gazp })
            Assert.True(rows.Current.ContainsKey(theirs) && !rows.Messages.Contains("add " + mine));
    }

    [Fact]
    public async Task Generic_trades_list_the_trades_of_every_stage()
    {
        var connection = await server.ConnectAsync();
        // Front and middle trades created with the same GenericTradeId G1 fold into one generic
        // row keyed G1, whose origin stage is front. The back and cross trades have no generic id
        // and are each found by their own trade id.
        var front = (await connection.FrontTrades.CreateAsync(new FrontTradeContract { GenericTradeId = "G1", InstrumentId = "SU26238" })).Document.Id;
        var middle = (await connection.MiddleTrades.CreateAsync(new MiddleTradeContract { GenericTradeId = "G1", InstrumentId = "SU26238" })).Document.Id;
        var back = (await connection.BackTrades.CreateAsync(new BackTradeContract { InstrumentId = "SU26238", Party1Id = "P1", Party2Id = "P2" })).Document.Id;
        var cross = (await connection.CrossTrades.CreateAsync(new CrossTradeContract { InstrumentId = "SU26238" })).Document.Id;
        var rows = await Listed<GenericTradeContract>(r => connection.GenericTrades.SubscribeAsync(r));
        var trades = rows.Current.Values;
        Assert.Contains(trades, t => (t.Id, t.FrontTradeId, t.MiddleTrade1Id, t.OriginStage) == ("G1", front, middle, "front"));
        Assert.Contains(trades, t => t.BackTradeId == back && t.InstrumentCode == "SU26238");
        Assert.Contains(trades, t => t.CrossTradeId == cross);
        // A Back stage filter and a P2 party filter must each include the back trade. Both must
        // leave out G1 and the cross trade.
        foreach (var filter in new SELLATIX.ClientAPI.Documents.GenericTrades.FilterParameters[] { new() { Stages = ["Back"] }, new() { Parties = ["P2"] } })
        {
            var found = (await Listed<GenericTradeContract>(r => connection.GenericTrades.SubscribeAsync(r, filter: filter))).Current.Values;
            Assert.True(found.Any(t => t.BackTradeId == back) && found.All(t => t.Id != "G1" && t.CrossTradeId != cross));
        }

        // A final trade with a new GenericTradeId, created after subscribing, adds a new generic
        // row G2 to the open feed.
        var final = (await connection.FinalTrades.CreateAsync(new FinalTradeContract { GenericTradeId = "G2", InstrumentId = "GAZP" })).Document.Id;
        await rows.WaitAsync(r => r.Messages.Contains("add G2") && r.Current["G2"].FinalTradeId == final);
    }

    [Fact]
    public async Task A_generic_trade_state_follows_its_final_trade_and_its_amendment()
    {
        var connection = await server.ConnectAsync();
        var trades = connection.FinalTrades;
        var final = (await trades.CreateAsync(new FinalTradeContract { GenericTradeId = "G3", InstrumentId = "GAZP" })).Document.Id;
        var rows = await Listed<GenericTradeContract>(r => connection.GenericTrades.SubscribeAsync(r));
        // A new final trade puts its generic trade in state Processing, with the final trade as
        // the active document at revision 1.
        Assert.Equal(("Processing", final, 1), (rows.Current["G3"].State, rows.Current["G3"].ActiveId, rows.Current["G3"].ActiveRevision));

        await trades.SendAsync(final, 1);
        await rows.WaitAsync(r => r.Current["G3"].State == "Negotiation");
        await trades.SignAsync(final, 2, "signature");
        await trades.ViseAsync(final, 3, "visa");
        await trades.AcceptAsync(final, 4);
        // Sending moves the generic state to Negotiation. After sign, vise and accept it is
        // Execution with no amendment state, and starting an amendment then sets AmendmentState to
        // CREATED.
        await rows.WaitAsync(r => r.Current["G3"].State == "Execution" && r.Current["G3"].AmendmentState == null);
        await trades.StartAmendAsync(final, 5);
        await rows.WaitAsync(r => r.Current["G3"].AmendmentState == "CREATED");
    }

    [Fact]
    public async Task Market_trades_are_listed_read_and_quoted()
    {
        var connection = await server.ConnectAsync();
        var rows = await Listed<MarketTradeContract>(r => connection.MarketTrades.SubscribeAsync(r));
        var quotes = await Listed<QuoteContract>(r => connection.Quotes.SubscribeToOwnQuotesAsync(r));
        Assert.Equal(["1", "2"], rows.Current.Keys.Order());
        // Listed market trades carry empty content and only the XmlExists flag. GetAsync also
        // returns empty content unless ContentInclusionMode.Document is requested.
        Assert.Equal(("", true), (rows.Current["1"].Content, rows.Current["1"].XmlExists));
        Assert.Equal("", (await connection.MarketTrades.GetAsync(1)).Content);
        Assert.Equal("<marketTrade id=\"1\"/>", (await connection.MarketTrades.GetAsync(1, ContentInclusionMode.Document)).Content);

        // A quote made from market trade 1 gets the instrument SU26238, price 61.25 and quantity
        // 1000. It belongs to the caller, so it shows on the own quote feed.
        var quote = await connection.MarketTrades.CreateQuoteAsync(1);
        Assert.Equal(("SU26238", 61.25m), (quote.Instrument, quote.Price));
        Assert.Equal(1000m, (await connection.Quotes.GetAsync(quote.Id)).Document.Quantity);
        await quotes.WaitAsync(r => r.Current.ContainsKey(quote.Id));
        Assert.Equal("E_NOT_FOUND", (await Assert.ThrowsAsync<ApiErrorException>(() => connection.MarketTrades.GetAsync(99))).Error.ErrorCode);
        await Assert.ThrowsAsync<ApiErrorException>(() => connection.MarketTrades.CreateQuoteAsync(99));
    }
}
