/*
 * Drives the document APIs of the client library against the BackEndServer fixture, and each test
 * opens its own connection with server.ConnectAsync. One front trade is taken through its whole
 * life, from creation to destruction, and each call passes the revision the caller last saw. A
 * local Stage helper runs create-then-send over every other stage's facade. Further tests copy
 * trades into quotes and cover the final-trade paths: template, amendment, termination, match,
 * content omission and file download.
 */
using System.Text;
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Documents;
using SELLATIX.ClientAPI.Documents.BackTrades;
using SELLATIX.ClientAPI.Documents.CrossTrades;
using SELLATIX.ClientAPI.Documents.FinalTrades;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeAmendments;
using SELLATIX.ClientAPI.Documents.FrontTrades;
using SELLATIX.ClientAPI.Documents.MiddleTrades;
using SELLATIX.ClientAPI.Documents.QuoteReplies;
using SELLATIX.ClientAPI.Documents.Quotes;
using Xunit;

namespace ClientAPI.Tests;

/// <summary>
/// IClassFixture gives all tests of the class one BackEndServer, so documents made in one test stay
/// on the server for the others; each test works only with the ids its own CreateAsync calls
/// return.
/// </summary>
public sealed class DocumentsTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    /// <summary>
    /// Returns a new contract on every call, so no test sees another's changes; Content stays null
    /// unless a test passes one.
    /// </summary>
    private static FinalTradeContract FinalTrade(string content = null) => new() { InstrumentId = "SU26238", Party1Id = "P1", Party2Id = "P2", Content = content };

    [Fact]
    public async Task A_front_trade_goes_through_its_life_cycle()
    {
        var trades = (await server.ConnectAsync()).FrontTrades;
        // A new trade starts as CREATED at revision 1 and is not yet valid; it becomes valid once
        // the update below adds Party2Id.
        var created = (await trades.CreateAsync(new FrontTradeContract { InstrumentId = "SU26238", Party1Id = "P1" })).Document;
        var id = created.Id;
        Assert.Equal(("CREATED", 1, false), (created.State.Id, created.Revision, created.IsValid));
        Assert.Equal("P1", (await trades.GetAsync(id)).Document.Party1Id);

        // Updating an unlocked trade is refused, so the lock must come first; the lock itself
        // keeps revision 1, which is why the update still passes 1.
        await Assert.ThrowsAsync<ApiErrorException>(() => trades.UpdateAsync(id, 1, created));
        var locked = (await trades.LockAsync(id, 1)).Document.State;
        Assert.Equal((true, 1), (locked.IsLocked, locked.LockOwner));
        created.Party2Id = "P2";
        var updated = (await trades.UpdateAsync(id, 1, created)).Document;
        Assert.Equal(("UPDATED", 2, true, "P2"), (updated.State.Id, updated.Revision, updated.IsValid, updated.Party2Id));

        // The update raised the revision to 2, so a send that still names revision 1 is refused as
        // stale rather than applied.
        var stale = await Assert.ThrowsAsync<ApiErrorException>(() => trades.SendAsync(id, 1));
        Assert.Equal("E_STALE_REVISION", stale.Error.ErrorCode);
        // Validation reports the missing party fields in the order party1, party2 and leaves the
        // revision at 2, since the next validate, the unlock and the send all pass 2.
        var invalid = await trades.ValidateAsync(id, 2, new FrontTradeContract { InstrumentId = "SU26238" });
        Assert.False(invalid.Document.IsValid);
        Assert.Equal(["party1", "party2"], invalid.Errors.FieldErrors.Select(e => e.Field));
        var valid = await trades.ValidateAsync(id, 2, updated);
        Assert.True(valid.Document.IsValid);
        Assert.False(valid.Errors.HasAny);
        Assert.False((await trades.UnlockAsync(id, 2)).Document.State.IsLocked);

        // From here each step names the revision the previous one produced: send at 2 gives 3,
        // sign at 3 gives 4, vise at 4 gives 5, and accept at 5 gives 6.
        Assert.Equal("SENT", (await trades.SendAsync(id, 2)).Document.State.Id);
        Assert.Equal("SIGNED", (await trades.SignAsync(id, 3, "signature")).Document.State.Id);
        Assert.Equal("VISED", (await trades.ViseAsync(id, 4, "visa")).Document.State.Id);
        var accepted = (await trades.AcceptAsync(id, 5)).Document;
        Assert.Equal(("ACCEPTED", 6), (accepted.State.Id, accepted.Revision));
        Assert.Contains(DocumentOperation.StartAmend, accepted.State.Actions);
        // Starting and restarting the amendment both pass revision 6, so neither moves the trade's
        // revision; the restart keeps the amendment's id and takes it to its own revision 2.
        var amendment = (await trades.StartAmendAsync<FrontTradeContract>(id, 6)).Amendment;
        var restarted = (await trades.RestartAmendAsync<FrontTradeContract>(id, 6)).Amendment;
        Assert.Equal((amendment.Id, "AMEND_RESTARTED", 2), (restarted.Id, restarted.State.Id, restarted.Revision));

        // History is keyed by revision and ordered by key here; it holds just the six states up to
        // ACCEPTED, with no entries for the amendment steps.
        var history = (await trades.GetHistoryAsync(id)).Revisions;
        Assert.Equal(["CREATED", "UPDATED", "SENT", "SIGNED", "VISED", "ACCEPTED"], history.OrderBy(r => r.Key).Select(r => r.Value.Id));
        var compared = await trades.CompareRevisionsAsync(id, 1, 2);
        Assert.Equal((null, "P2"), (compared.Revision1.Party2Id, compared.Revision2.Party2Id));
        Assert.Equal("CREATED", (await trades.GetAsync(id, 1)).Document.State.Id);

        // Cancel takes the trade to revision 7; the refused accept leaves it there, since the
        // delete that follows still passes 7.
        Assert.Equal("CANCELLED", (await trades.CancelAsync(id, 6)).Document.State.Id);
        Assert.Equal("E_NOT_ALLOWED", (await Assert.ThrowsAsync<ApiErrorException>(() => trades.AcceptAsync(id, 7))).Error.ErrorCode);
        Assert.Equal("DELETED", (await trades.DeleteAsync(id, 7)).Document.State.Id);
        Assert.Equal("RESTORED", (await trades.RestoreAsync(id, 8)).Document.State.Id);
        // Delete, restore and reply each raise the revision by one, from 7 to 10; destroy at 10
        // then removes the trade, so the read after it finds nothing.
        var replied = (await trades.ReplyAsync(id, 9)).Document;
        Assert.Equal(("REPLIED", 10), (replied.State.Id, replied.Revision));
        await trades.DestroyAsync(id, 10);
        Assert.Equal("E_NOT_FOUND", (await Assert.ThrowsAsync<ApiErrorException>(() => trades.GetAsync(id))).Error.ErrorCode);
    }

    [Fact]
    public async Task Every_other_stage_keeps_its_documents_and_revisions()
    {
        var connection = await server.ConnectAsync();
        // Runs the shortest path on any document facade: create at revision 1, then send, then
        // check that both the returned document and a fresh read show SENT at revision 2.
        async Task Stage<T>(DocumentApiFacade<T> api, T document) where T : BaseDocumentContract
        {
            var id = (await api.CreateAsync(document)).Document.Id;
            var sent = (await api.SendAsync(id, 1)).Document;
            Assert.Equal(("SENT", 2), (sent.State.Id, sent.Revision));
            Assert.Equal("SENT", (await api.GetAsync(id)).Document.State.Id);
        }

        await Stage(connection.MiddleTrades, new MiddleTradeContract { InstrumentId = "SU26238" });
        await Stage(connection.BackTrades, new BackTradeContract { InstrumentId = "SU26238" });
        await Stage(connection.CrossTrades, new CrossTradeContract { InstrumentId = "SU26238" });
        await Stage(connection.FinalTrades, FinalTrade());
        await Stage(connection.QuoteReplies, new QuoteReplyContract { Quote = "D1" });
        await Stage(connection.Quotes, new QuoteContract { Instrument = "SU26238" });
    }

    [Fact]
    public async Task A_trade_is_copied_into_a_quote()
    {
        var connection = await server.ConnectAsync();
        // Checks that a copy is a new quote at revision 1 whose Instrument holds the source
        // trade's InstrumentId, and that the Quotes API can read it back.
        async Task Copied(QuoteContract copy)
        {
            Assert.Equal(("SU26238", 1), (copy.Instrument, copy.Revision));
            Assert.Equal("SU26238", (await connection.Quotes.GetAsync(copy.Id)).Document.Instrument);
        }

        var back = (await connection.BackTrades.CreateAsync(new BackTradeContract { InstrumentId = "SU26238" })).Document;
        await Copied((await connection.BackTrades.CopyAsync(back.Id, 1)).Copy);
        var middle = (await connection.MiddleTrades.CreateAsync(new MiddleTradeContract { InstrumentId = "SU26238" })).Document;
        await Copied((await connection.MiddleTrades.CopyAsync(middle.Id, 1)).Copy);
        var final = (await connection.FinalTrades.CreateAsync(FinalTrade())).Document;
        // Unlike the back and middle copies, the final-trade copy also returns the source
        // document, whose id must be the one copied.
        var copied = await connection.FinalTrades.CopyAsync(final.Id, 1);
        Assert.Equal(final.Id, copied.Document.Id);
        await Copied(copied.Copy);
    }

    [Fact]
    public async Task A_final_trade_is_amended_terminated_matched_and_filled_from_a_template()
    {
        var connection = await server.ConnectAsync();
        var trades = connection.FinalTrades;
        var trade = (await trades.CreateAsync(FinalTrade())).Document;
        // Applying template TPL1 sets MasterAgreement and counts as its own revision, so the
        // sign-off chain below runs from 2 to 6.
        var filled = (await trades.ApplyTemplateAsync(trade.Id, 1, "TPL1")).Document;
        Assert.Equal(("MA1", "TEMPLATE_APPLIED", 2), (filled.MasterAgreement, filled.State.Id, filled.Revision));
        await trades.SendAsync(trade.Id, 2);
        await trades.SignAsync(trade.Id, 3, "signature");
        await trades.ViseAsync(trade.Id, 4, "visa");
        await trades.AcceptAsync(trade.Id, 5);

        // The amendment carries the trade's id and instrument; starting, restarting and cancelling
        // it all leave the trade at revision 6, which the termination call still passes.
        var amended = await trades.StartAmendAsync(trade.Id, 6);
        Assert.Equal((trade.Id, trade.Id, "SU26238"), (amended.Document.Id, amended.Amendment.FinalTradeId, amended.Amendment.InstrumentId));
        var restarted = (await trades.RestartAmendAsync<TradeAmendmentContract>(trade.Id, 6)).Amendment;
        Assert.Equal((amended.Amendment.Id, "AMEND_RESTARTED", 2), (restarted.Id, restarted.State.Id, restarted.Revision));
        Assert.Equal("AMEND_CANCELLED", (await connection.TradeAmendmentses.CancelAmendAsync(restarted.Id, 2)).Document.State.Id);

        var termination = (await trades.StartTerminationAsync(trade.Id, 6)).Termination;
        Assert.Equal((trade.Id, "CREATED"), (termination.FinalTradeId, termination.State.Id));
        Assert.Equal("TERMINATION_CANCELLED", (await connection.TradeTerminationReports.CancelTerminationAsync(termination.Id, 1)).Document.State.Id);

        var other = (await trades.CreateAsync(FinalTrade())).Document;
        // Matching names both sides by id and revision: the incoming trade goes from revision 1 to
        // 2, and each side gets one mark.
        var matched = await trades.MatchAsync<FinalTradeContract>(trade.Id, 6, other.Id, 1);
        Assert.Equal(("MATCHED", 2, 1, 1), (matched.Document.State.Id, matched.Incoming.Revision, matched.Document.Marks.Length, matched.Incoming.Marks.Length));
    }

    [Fact]
    public async Task A_final_trade_is_read_without_its_content_and_its_file_downloaded_on_a_new_connection()
    {
        var trades = (await server.ConnectAsync()).FinalTrades;
        var id = (await trades.CreateAsync(FinalTrade("<trade id=\"7\"/>"))).Document.Id;
        Assert.Equal((null, "<trade id=\"7\"/>"), ((await trades.GetAsync(id, 1, ContentInclusionMode.None)).Document.Content, (await trades.GetAsync(id)).Document.Content));
        var link = await trades.GetFileLinkAsync(id);
        Assert.Contains(link.Id.ToString("D"), link.Url);
        // The link is resolved on a connection from server.Connection() that never calls
        // ConnectAsync, and its bytes decode as UTF-8 to the stored content.
        Assert.Equal("<trade id=\"7\"/>", Encoding.UTF8.GetString(await server.Connection().FinalTrades.GetFileLinkAsync(link)));
    }
}
