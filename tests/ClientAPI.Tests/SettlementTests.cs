/*
 * Integration tests drive a shared back-end server through an API connection. One test, run as the
 * system administrator, writes trader and back-officer role sets and reads them back. The other
 * creates a depo account, a settlement account and a scheme that links them, then updates and
 * deletes each one. After every step it checks both direct reads and subscribed row feeds. The
 * feed checks wait on predicates instead of asserting at once, so a row that arrives late is still
 * seen.
 */
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Roles;
using SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts;
using SELLATIX.ClientAPI.SettlementSchemes.Schemes;
using SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts;
using Xunit;

namespace ClientAPI.Tests;

/// <summary>
/// IClassFixture gives both tests one shared BackEndServer instance, so data written by one test
/// stays visible to the other.
/// </summary>
public sealed class SettlementTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task Trader_and_back_officer_roles_are_read_back_after_an_update()
    {
        var connection = await server.ConnectAsync("sysadmin", system: true);
        // The test expects trader account 1 to start with no roles, and this fails if roles are
        // already stored for it on the shared server.
        Assert.Empty((await connection.Roles.GetTraderRolesAsync(1)).Account.Roles);

        await connection.Roles.UpdateTraderRolesAsync(new TraderAccountContract
        {
            Id = 1, RightToViewLimits = true, Roles = [new TraderRoleContract { MarketSectorId = "BONDS", InstrumentClasses = ["GOVT"], IsTrader = true }],
        });
        var trader = (await connection.Roles.GetTraderRolesAsync(1)).Account;
        Assert.True(trader.RightToViewLimits);
        Assert.Equal(["GOVT"], Assert.Single(trader.Roles).InstrumentClasses);

        await connection.Roles.UpdateBackOfficerRolesAsync(new BackOfficerAccountContract
        {
            Id = 2, RightToEditLimits = true, Roles = [new BackRoleContract { MarketSectorId = "EQUITIES", RightToVise = true }],
        });
        var officer = (await connection.Roles.GetBackOfficerRolesAsync(2)).Account;
        Assert.True(officer.RightToEditLimits);
        // Only RightToVise was set, so RightToFinalSign is expected to come back as false.
        Assert.Equal(("EQUITIES", true, false), (officer.Roles[0].MarketSectorId, officer.Roles[0].RightToVise, officer.Roles[0].RightToFinalSign));
        // Account 1 received trader roles only, so its back-officer roles remain empty, which
        // shows the two kinds of role are kept apart.
        Assert.Empty((await connection.Roles.GetBackOfficerRolesAsync(1)).Account.Roles);
    }

    [Fact]
    public async Task Accounts_and_schemes_are_created_updated_and_deleted_with_their_feeds()
    {
        var connection = await server.ConnectAsync();
        var depoRows = new Rows<DepoAccountContract>();
        var accountRows = new Rows<SettlementAccountContract>();
        var schemeRows = new Rows<SettlementSchemeContract>();
        // The subscriptions open before anything is created, so the waits below can see each add,
        // update and removal on these feeds.
        await connection.DepoAccounts.SubscribeAsync(depoRows);
        await connection.SettlementAccounts.SubscribeAsync(accountRows);
        await connection.SettlementSchemes.SubscribeAsync(schemeRows);

        var depo = (await connection.DepoAccounts.CreateAsync(new DepoAccountContract { Name = "Depo 1", Party = "P1", Body = "<depo/>" })).Account;
        var account = (await connection.SettlementAccounts.CreateAsync(new SettlementAccountContract { Name = "Cash 1", Party = "P1" })).Account;
        var scheme = (await connection.SettlementSchemes.CreateAsync(new SettlementSchemeContract
        {
            Name = "Scheme 1", Party = "P1", DepoAccount = depo.Id, SettlementAccounts = [account.Id],
        })).Scheme;
        Assert.Equal("<depo/>", (await connection.DepoAccounts.GetAsync(depo.Id)).Account.Body);
        Assert.Equal("Cash 1", (await connection.SettlementAccounts.GetAsync(account.Id)).Account.Name);
        // The scheme read back must list exactly the one linked settlement account id.
        Assert.Equal([account.Id], (await connection.SettlementSchemes.GetAsync(scheme.Id, 0)).SettlementScheme.SettlementAccounts);
        // Feed rows are keyed by the id's string form.
        await depoRows.WaitAsync(r => r.Current.ContainsKey(depo.Id.ToString()));
        await accountRows.WaitAsync(r => r.Current.ContainsKey(account.Id.ToString()));
        await schemeRows.WaitAsync(r => r.Current.ContainsKey(scheme.Id.ToString()));

        await connection.DepoAccounts.UpdateAsync(depo.Id, new DepoAccountContract { Name = "Depo 2", Party = "P1" });
        await connection.SettlementAccounts.UpdateAsync(account.Id, new SettlementAccountContract { Name = "Cash 2", Party = "P1" });
        // This update leaves out DepoAccount and SettlementAccounts, and only the name is checked
        // afterwards.
        await connection.SettlementSchemes.UpdateAsync(scheme.Id, new SettlementSchemeContract { Name = "Scheme 2", Party = "P1" });
        await depoRows.WaitAsync(r => r.Current[depo.Id.ToString()].Name == "Depo 2");
        await accountRows.WaitAsync(r => r.Current[account.Id.ToString()].Name == "Cash 2");
        await schemeRows.WaitAsync(r => r.Current[scheme.Id.ToString()].Name == "Scheme 2");

        await connection.DepoAccounts.DeleteAsync(depo.Id);
        await connection.SettlementAccounts.DeleteAsync(account.Id);
        await connection.SettlementSchemes.DeleteAsync(scheme.Id);
        // Removals are checked in the Messages log, not in Current, by matching "remove " followed
        // by the id.
        await depoRows.WaitAsync(r => r.Messages.Contains("remove " + depo.Id));
        await accountRows.WaitAsync(r => r.Messages.Contains("remove " + account.Id));
        await schemeRows.WaitAsync(r => r.Messages.Contains("remove " + scheme.Id));
        // Once deleted, each direct read must throw ApiErrorException.
        await Assert.ThrowsAsync<ApiErrorException>(() => connection.DepoAccounts.GetAsync(depo.Id));
        await Assert.ThrowsAsync<ApiErrorException>(() => connection.SettlementAccounts.GetAsync(account.Id));
        await Assert.ThrowsAsync<ApiErrorException>(() => connection.SettlementSchemes.GetAsync(scheme.Id, 0));
    }
}
