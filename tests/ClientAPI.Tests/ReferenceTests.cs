/*
 * Checks the reference data calls: market sectors, instrument classes, instruments, party
 * identifier types, loan terms, party search, bond parameter calculation and the last-price feed.
 * Reads and lists leave out inactive items unless includeInactive is set. An inactive id read
 * without that flag is refused as not found, the same as an unknown one. Instruments come back as
 * their concrete subclasses.
 */
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Instruments;
using SELLATIX.ClientAPI.LastInstrumentPrices;
using SELLATIX.ClientAPI.Parties;
using Xunit;

namespace ClientAPI.Tests;

public sealed class ReferenceTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task Sectors_classes_instruments_and_identifier_types_are_got_and_listed()
    {
        var connection = await server.ConnectAsync();
        Assert.Equal(["BONDS", "EQUITIES"], (await connection.MarketSectors.ListAsync()).MarketSectors.Select(s => s.Id));
        // COINS is the inactive third sector, so it appears only in this list and in the read
        // below.
        Assert.Equal(3, (await connection.MarketSectors.ListAsync(includeInactive: true)).MarketSectors.Count);
        Assert.False((await connection.MarketSectors.GetAsync("COINS", includeInactive: true)).MarketSector.IsActive);

        Assert.Equal(["GOVT"], (await connection.InstrumentClasses.ListAsync("BONDS")).InstrumentClasses.Select(c => c.Id));
        // CORP is inactive, so it joins GOVT only when inactive classes are included.
        Assert.Equal(["GOVT", "CORP"], (await connection.InstrumentClasses.ListAsync("BONDS", includeInactive: true)).InstrumentClasses.Select(c => c.Id));
        Assert.Equal("EQUITIES", (await connection.InstrumentClasses.GetAsync("SHARES")).InstrumentClass.MarketSectorId);

        var bond = Assert.IsType<BondContract>((await connection.Instruments.GetAsync("SU26238")).Instrument);
        Assert.Equal(7.1m, bond.CurrentCoupon.CouponRate);
        // The list yields one BondContract and one EquityContract; the inactive loan DEP3M appears
        // only when inactive instruments are included, making 3.
        Assert.Equal([typeof(BondContract), typeof(EquityContract)], (await connection.Instruments.ListAsync()).Instruments.Select(i => i.GetType()));
        var loan = Assert.IsType<UnsecuredLoanContract>((await connection.Instruments.GetAsync("DEP3M", includeInactive: true)).Instrument);
        Assert.Equal("3M", loan.LoanTermId);
        Assert.Equal(3, (await connection.Instruments.ListAsync(includeInactive: true)).Instruments.Count);

        Assert.Equal(["INN", "LEI"], (await connection.PartyIdentifierTypes.ListAsync(0)).Select(t => t.Code));
    }

    [Fact]
    public async Task Unknown_or_inactive_ids_are_refused()
    {
        var connection = await server.ConnectAsync();
        // Each call must fail with E_NOT_FOUND; COINS and DEP3M exist but are inactive, and these
        // reads do not include inactive items.
        foreach (var call in new Func<Task>[]
        {
            () => connection.MarketSectors.GetAsync("NOPE"), () => connection.MarketSectors.GetAsync("COINS"),
            () => connection.InstrumentClasses.GetAsync("NOPE"), () => connection.Instruments.GetAsync("DEP3M"),
            () => connection.Instruments.GetAsync("NOPE"), () => connection.LoanTerms.GetAsync("NOPE"),
        })
            Assert.Equal("E_NOT_FOUND", (await Assert.ThrowsAsync<ApiErrorException>(call)).Error.ErrorCode);
    }

    [Fact]
    public async Task Bond_parameters_are_computed_from_the_current_coupon()
    {
        var connection = await server.ConnectAsync();
        var result = await connection.Instruments.CalcBondParams(new CalcBondParamsRequest
        {
            Id = "SU26238", Date = new DateTime(2026, 10, 14, 0, 0, 0, DateTimeKind.Utc), Quantity = 10, Price = 98.75m,
        });
        // 10 bonds at a par value of 1000 give the nominal 10 000, and the computed accrued coupon
        // of 116.712... is reported to two places as 116.71.
        Assert.Equal(1000m, result.ParValue);
        Assert.Equal(10000m, result.NominalAmount);
        Assert.Equal(new DateTime(2026, 8, 15), result.CouponStartDate);
        Assert.Equal(7.1m, result.CouponRate);
        // 60 days of 7.1% a year on 10 000: 10 000 * 0.071 * 60 / 365.
        Assert.Equal(116.71m, result.NCD);
    }

    [Fact]
    public async Task Loan_terms_are_got_and_listed()
    {
        var connection = await server.ConnectAsync();
        Assert.Equal(["1W", "3M"], (await connection.LoanTerms.ListAsync()).LoanTerms.Select(t => t.Id));
        var term = (await connection.LoanTerms.GetAsync("3M")).LoanTerm;
        Assert.Equal((0, 3, "3 months"), (term.TermDurationDays, term.TermDurationMonths, term.Name.En));
    }

    [Fact]
    public async Task Parties_are_got_and_searched_by_scope_up_to_max()
    {
        var connection = await server.ConnectAsync();
        Assert.Equal("Beta Invest", (await connection.Parties.GetAsync("P2")).ShortName.En);

        // Returns just the party ids, in the order the search gives them.
        async Task<IEnumerable<string>> Search(string query, PartySearchScope scope, int? max = null)
            => (await connection.Parties.SearchAsync(query, scope, max)).Parties.Select(p => p.Id);
        Assert.Equal(["P1"], await Search("alfa", PartySearchScope.Any));
        // Id scope matches the lowercase p against P0 to P2, so matching ignores case; a max of 2
        // keeps the first two.
        Assert.Equal(["P0", "P1", "P2"], await Search("p", PartySearchScope.Id));
        Assert.Equal(["P0", "P1"], await Search("p", PartySearchScope.Id, 2));
        Assert.Equal(["P2"], await Search("BETA", PartySearchScope.Code));
        // A scope limits the fields searched: beta is found by code but not by id, and Invest is
        // found by name but not by code.
        Assert.Empty(await Search("beta", PartySearchScope.Id));
        Assert.Equal(["P2"], await Search("Invest", PartySearchScope.Name));
        Assert.Empty(await Search("Invest", PartySearchScope.Code));
    }

    [Fact]
    public async Task Last_prices_feed_lists_the_prices_of_instruments()
    {
        var connection = await server.ConnectAsync();
        var rows = new Rows<LastInstrumentPriceContract>();
        await connection.LastInstrumentPrices.SubscribeAsync(rows);
        await rows.EndOfStreamAsync();
        // Keys are instrument ids, sorted here so the assertion does not rely on feed order.
        Assert.Equal(["GAZP", "SU26238"], rows.Current.Keys.Order());
        Assert.Equal((98.75m, 98.7m, "P2"), (rows.Current["SU26238"].Price, rows.Current["SU26238"].Bid, rows.Current["SU26238"].OfferPartyId));
    }
}
