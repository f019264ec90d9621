/*
 * Checks the limit and position calls, with a Rows collector that holds each feed's current rows
 * and messages. The limits test subscribes with a filter on P2 and waits for the initial load. It
 * then creates, updates and deletes a P2 limit and checks that the feed reports each change by id,
 * while a P1 limit stays out. The positions test reads positions and feeds them as their concrete
 * subclasses.
 */
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Limits;
using SELLATIX.ClientAPI.MarketSectors;
using SELLATIX.ClientAPI.Positions;
using Xunit;

namespace ClientAPI.Tests;

public sealed class LimitsTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task Limits_are_created_updated_and_deleted_and_the_feed_shows_each_change()
    {
        var connection = await server.ConnectAsync("sysadmin", system: true);
        var rows = new Rows<LimitContract>();
        await connection.Limits.SubscribeAsync(rows, new SELLATIX.ClientAPI.Limits.FilterParameters { PartyIds = ["P2"] });
        // Waiting for the end of the initial stream first means every later message comes from the
        // changes below.
        await rows.EndOfStreamAsync();

        var limit = (await connection.Limits.CreateAsync(new LimitContract
        {
            LimitType = LimitType.Sector, MarketSector = new MarketSectorReducedContract { Id = "BONDS" },
            OperationType = LimitOperationType.Buy, CounterpartyId = "P2", Value = 1000000,
        })).Limit;
        // This P1 limit falls outside the P2 filter and never reaches the feed, which the exact
        // message list below confirms.
        await connection.Limits.CreateAsync(new LimitContract { LimitType = LimitType.Common, CounterpartyId = "P1", Value = 5 });
        await rows.WaitAsync(r => r.Messages.Contains("add " + limit.Id));
        Assert.Equal("BONDS", rows.Current[limit.Id].MarketSector.Id);

        limit.Value = 2000000;
        Assert.Equal(2000000, (await connection.Limits.UpdateAsync(limit)).Limit.Value);
        await rows.WaitAsync(r => r.Messages.Contains("update " + limit.Id));
        Assert.Equal(2000000, rows.Current[limit.Id].Value);

        await connection.Limits.DeleteAsync(limit.Id);
        await rows.WaitAsync(r => r.Messages.Contains("remove " + limit.Id));
        // Skip(1) drops the message of the initial load, leaving only the three change messages.
        Assert.Equal(["add " + limit.Id, "update " + limit.Id, "remove " + limit.Id], rows.Messages.Skip(1));

        // Once deleted, the limit can be neither updated nor deleted again.
        await Assert.ThrowsAsync<ApiErrorException>(() => connection.Limits.UpdateAsync(limit));
        await Assert.ThrowsAsync<ApiErrorException>(() => connection.Limits.DeleteAsync(limit.Id));
    }

    [Fact]
    public async Task Positions_are_got_and_fed_as_their_concrete_types()
    {
        var connection = await server.ConnectAsync();
        var trade = Assert.IsType<TradePositionContract>((await connection.Positions.GetAsync(1)).Position);
        Assert.Equal(("T-1", PositionTypeContract.Trade, 5000m), (trade.TradeId, trade.Type, trade.Volume));

        var rows = new Rows<PositionContract>();
        await connection.Positions.SubscribeAsync(rows, filter: new SELLATIX.ClientAPI.Positions.FilterParameters
        {
            Types = [PositionTypeContract.Instrument, PositionTypeContract.MarketSector],
        });
        await rows.EndOfStreamAsync();
        // Only the instrument and sector positions pass the type filter, keyed by id as a string;
        // the trade position read above is left out.
        Assert.Equal("SU26238", Assert.IsType<InstrumentPositionContract>(rows.Current["2"]).InstrumentId);
        Assert.Equal("BONDS", Assert.IsType<MarketSectorPositionContract>(rows.Current["4"]).MarketSectorId);
        Assert.Equal(2, rows.Current.Count);
    }
}
