/*
 * Runs the account and alert parts of the client API against one in-process back end that all
 * tests in the class share. Changes made here, such as trader2's password, stay in effect for
 * later tests in the class. Returned contracts are checked directly, and feeds are collected in
 * Rows listeners that are polled until the expected messages arrive.
 */
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Accounts;
using SELLATIX.ClientAPI.Alerts;
using Xunit;

namespace ClientAPI.Tests;

public sealed class AccountsTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task Accounts_are_read_updated_deleted_blocked_and_passwords_changed()
    {
        // The system credential lets this connection read, change, delete, block and reset other
        // accounts by id.
        var accounts = (await server.ConnectAsync("sysadmin", system: true)).Accounts;
        var account = (await accounts.GetAsync("trader2")).Account;
        Assert.Equal(2, account.Id);
        account.Email = "boris@new.example";
        Assert.Equal("boris@new.example", (await accounts.UpdateAsync(2, account)).Account.Email);
        Assert.Equal("boris@new.example", (await accounts.GetAsync(2)).Account.Email);
        // Each call returns the account with its new state. Delete and block can be undone:
        // restore or unblock brings the account back to Active.
        Assert.Equal(AccountStateContract.Deleted, (await accounts.DeleteAsync(2)).Account.State);
        Assert.Equal(AccountStateContract.Active, (await accounts.RestoreAsync(2)).Account.State);
        Assert.Equal(AccountStateContract.Blocked, (await accounts.BlockAsync(2)).Account.State);
        Assert.Equal(AccountStateContract.Active, (await accounts.UnblockAsync(2)).Account.State);
        var error = await Assert.ThrowsAsync<ApiErrorException>(() => accounts.GetAsync(999));
        Assert.Equal("E_NOT_FOUND", error.Error.ErrorCode);

        var trader = (await server.ConnectAsync("trader2")).Accounts;
        // With no password given, Connection uses the login plus "-pass", so the account starts
        // with trader2-pass. A wrong current password is rejected with its own error code.
        error = await Assert.ThrowsAsync<ApiErrorException>(() => trader.ChangePasswordAsync("wrong", "trader2-new"));
        Assert.Equal("E_INVALID_PASSWORD", error.Error.ErrorCode);
        await trader.ChangePasswordAsync("trader2-pass", "trader2-new");
        // The new password now signs in and the default one fails, which shows the change took
        // effect on the server.
        await server.Connection("trader2", "trader2-new").ConnectAsync();
        await Assert.ThrowsAnyAsync<Exception>(() => server.Connection("trader2").ConnectAsync());
        await trader.SaveTabsAsync("[\"orders\",\"quotes\"]");
        Assert.Equal("[\"orders\",\"quotes\"]", (await trader.GetTabsAsync()).TabsSettings);

        // After the admin resets the password, the password set above no longer signs in.
        Assert.Equal("trader2", (await accounts.ResetPasswordAsync(2)).Account.Login);
        await Assert.ThrowsAnyAsync<Exception>(() => server.Connection("trader2", "trader2-new").ConnectAsync());
    }

    [Fact]
    public async Task Account_feeds_list_accounts_and_show_updates()
    {
        var connection = await server.ConnectAsync("trader1");
        var rows = new Rows<AccountContract>();
        // The feed replays the existing rows and then sends eos, so waiting for eos leaves Current
        // holding the full initial list.
        await connection.Accounts.SubscribeAsync(rows);
        await rows.EndOfStreamAsync();
        // Keys are strings, so Order sorts them as text, and "100" comes before "2".
        Assert.Equal(["1", "100", "2"], rows.Current.Keys.Order());

        var account = rows.Current["1"];
        account.Phone = "+7 900 000 00 01";
        // Passing only the contract changes the caller's own account, and the change comes back on
        // the open feed.
        await connection.Accounts.UpdateAsync(account);
        await rows.WaitAsync(r => r.Current["1"].Phone == "+7 900 000 00 01");

        var others = new Rows<AccountPublicContract>();
        var all = new Rows<AccountPublicContract>();
        await connection.PublicAccounts.SubscribeAsync(others);
        // Without ShowMe the public feed leaves out the caller, account 1. With ShowMe set, the
        // caller is included.
        await connection.PublicAccounts.SubscribeAsync(all, new FilterParameters { ShowMe = true });
        await Task.WhenAll(others.EndOfStreamAsync(), all.EndOfStreamAsync());
        Assert.Equal(["100", "2"], others.Current.Keys.Order());
        Assert.Equal(["1", "100", "2"], all.Current.Keys.Order());
        Assert.Equal("Petrova", all.Current["1"].LastName);
    }

    [Fact]
    public async Task Alerts_feed_drops_read_alerts_and_the_instrument_subscription_is_kept()
    {
        var alerts = (await server.ConnectAsync("trader1")).Alerts;
        var rows = new Rows<AlertContract>();
        await alerts.SubscribeAsync(rows);
        await rows.EndOfStreamAsync();
        Assert.Equal(["1", "2"], rows.Current.Keys.Order());
        Assert.Equal("Price moved", rows.Current["1"].Message.En);

        await alerts.MarkAsReadAsync(1);
        // Marking an alert read drops it from the feed as a remove message, not as an update.
        await rows.WaitAsync(r => r.Messages.Contains("remove 1"));
        await alerts.UpdateSubscriptionAsync(["SU26238", "GAZP"]);
        Assert.Equal(["SU26238", "GAZP"], (await alerts.GetSubscriptionAsync(null)).Instruments);
    }
}
