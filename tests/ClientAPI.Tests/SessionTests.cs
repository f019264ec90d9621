/*
 * Checks how a connection signs in, keeps its session and runs its data feed. Most tests use the
 * BackEndServer fixture, and the tests that need a token to expire use ShortTokenServer. The tests
 * watch AuthState, FeedConnectionState and the events that report their changes. They check that
 * settings are validated at construction, and that refused sign-ins, blocked accounts and failed
 * feed starts leave the connection Disconnected. They also check that subscriptions deliver rows,
 * changes, filter updates and a reset after a reconnect or token refresh. Both fixtures live for
 * the whole class, so an account blocked on one stays blocked for later tests.
 */
using Microsoft.AspNet.SignalR.Client;
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Parties;
using Xunit;

namespace ClientAPI.Tests;

public sealed class SessionTests(BackEndServer server, ShortTokenServer shortTokens) : IClassFixture<BackEndServer>, IClassFixture<ShortTokenServer>
{
    [Fact]
    public void Settings_are_refused_without_endpoint_credential_or_transport()
    {
        var credential = SellatixCredential.Plain("trader1", "trader1-pass");
        // Construction itself throws when the endpoint or the credential is missing, or when no
        // transport is allowed.
        Assert.Throws<InvalidConnectionSettingsException>(() => new SellatixConnection(new SellatixConnectionSettings { Credential = credential }));
        Assert.Throws<InvalidConnectionSettingsException>(() => new SellatixConnection(new SellatixConnectionSettings { Endpoint = server.Url }));
        Assert.Throws<InvalidConnectionSettingsException>(() => new SellatixConnection(new SellatixConnectionSettings
        {
            Endpoint = server.Url, Credential = credential, Transports = DataFeedTransport.None,
        }));
    }

    [Theory]
    [InlineData("trader1", false)]
    [InlineData("sysadmin", true)]
    public async Task Connect_signs_in_and_connects_the_feed(string login, bool system)
    {
        // server.Connection only builds the connection, so the handlers are attached before
        // ConnectAsync and record every state it goes through; only the last feed state is
        // checked.
        var connection = server.Connection(login, system: system);
        var authStates = new List<AuthState>();
        var feedStates = new List<SellatixConnectionState>();
        connection.AuthStateChanged += (_, e) => authStates.Add(e.NewState);
        connection.FeedConnectionStateChanged += (_, e) => feedStates.Add(e.NewState);

        await connection.ConnectAsync();

        Assert.True(connection.IsAuthorized);
        Assert.Equal(AuthState.Connected, connection.AuthState);
        Assert.Contains(AuthState.Connected, authStates);
        Assert.Equal(SellatixConnectionState.Connected, feedStates.Last());
        Assert.Equal(login, (await connection.Accounts.GetCurrentAsync(login)).Account.Login);

        // Dispose sets both states to Disconnected before it returns.
        connection.Dispose();
        Assert.Equal(AuthState.Disconnected, connection.AuthState);
        Assert.Equal(SellatixConnectionState.Disconnected, connection.FeedConnectionState);
    }

    [Fact]
    public async Task Refresh_and_reconnect_keep_the_session_working()
    {
        var connection = server.Connection();
        await Assert.ThrowsAsync<InvalidOperationException>(() => connection.ReconnectFeedAsync());
        await connection.ConnectAsync();

        // The stand-in takes each refresh token once, so a second refresh needs the swapped pair.
        await connection.RefreshAccessTokenAsync();
        await connection.RefreshAccessTokenAsync();
        Assert.Equal("P1", (await connection.Parties.GetAsync("P1")).Id);

        // The handler is attached after connect, so it records only the reconnect, which must pass
        // through Disconnected and Connecting to Connected.
        var feedStates = new List<SellatixConnectionState>();
        connection.FeedConnectionStateChanged += (_, e) => feedStates.Add(e.NewState);
        await connection.ReconnectFeedAsync();
        Assert.Equal([SellatixConnectionState.Disconnected, SellatixConnectionState.Connecting, SellatixConnectionState.Connected], feedStates);
    }

    [Fact]
    public async Task Wrong_password_fails_to_connect()
    {
        var connection = server.Connection("trader1", "wrong");
        var error = await Assert.ThrowsAsync<ApiErrorException>(() => connection.ConnectAsync());
        Assert.Equal("E_INVALID_GRANT", error.Error.ErrorCode);
        Assert.Equal(AuthState.Disconnected, connection.AuthState);
        Assert.False(connection.IsAuthorized);
    }

    [Fact]
    public async Task A_call_refused_as_not_authorized_drops_both_states()
    {
        var trader = await server.ConnectAsync("trader2");
        var feedError = new TaskCompletionSource<Exception>();
        // TrySetResult keeps only the first feed error and lets later ones pass without throwing.
        trader.FeedError += (_, e) => feedError.TrySetResult(e.Exception);
        var admin = await server.ConnectAsync("sysadmin", system: true);
        await admin.Accounts.BlockAsync(2);

        // After the block, the next call fails with E_NOT_AUTHORIZED, and that failure alone drops
        // both the auth state and the feed state.
        var error = await Assert.ThrowsAsync<ApiErrorException>(() => trader.Parties.GetAsync("P2"));
        Assert.Equal("E_NOT_AUTHORIZED", error.Error.ErrorCode);
        Assert.Equal(AuthState.Disconnected, trader.AuthState);
        Assert.Equal(SellatixConnectionState.Disconnected, trader.FeedConnectionState);
        // The feed's next poll is refused too; the refresh it then tries is refused as well, and
        // reaches the caller as a feed error.
        await feedError.Task.WaitAsync(TimeSpan.FromSeconds(15));
    }

    [Fact]
    public async Task Feed_sends_rows_changes_filter_updates_and_rows_again_after_reconnect()
    {
        var connection = await server.ConnectAsync();
        var rows = new Rows<PartyContract>();
        // With an empty filter the feed starts with P1 alone; once AllParties is set, it holds all
        // three parties.
        var subscription = await connection.Parties.SubscribeAsync(rows, filter: new FilterParameters());
        await rows.EndOfStreamAsync();
        Assert.Equal(["P1"], rows.Current.Keys);

        await connection.Parties.UpdateAsync("P1", new PartyContract { Email = "new@p1.example" });
        await rows.WaitAsync(r => r.Messages.Contains("update P1"));
        Assert.Equal("new@p1.example", rows.Current["P1"].Email);

        Assert.True(subscription.SupportsUpdate);
        await subscription.UpdateAsync(new FilterParameters { AllParties = true });
        await rows.WaitAsync(r => r.Current.Count == 3);
        Assert.True(subscription.Filter.AllParties);

        // After a reconnect the feed sends a reset and then the rows again, still three of them,
        // so the updated filter outlives the reconnect.
        await connection.ReconnectFeedAsync();
        await rows.WaitAsync(r => r.Messages.Contains("reset") && r.Current.Count == 3);

        subscription.Dispose();
        rows.Clear();
        // Once disposed, the subscription gets no messages for a P2 change within 500 ms, and
        // updating it fails on the hub side with E_NOT_SUBSCRIBED.
        await connection.Parties.UpdateAsync("P2", new PartyContract { Email = "new@p2.example" });
        await Task.Delay(500);
        Assert.Empty(rows.Messages);
        var error = await Assert.ThrowsAsync<HubException>(() => subscription.UpdateAsync(new FilterParameters()));
        Assert.Equal(ErrorCodes.E_NOT_SUBSCRIBED, error.Message);
    }

    [Fact]
    public async Task A_feed_that_cannot_start_fails_the_connect()
    {
        // The stand-in serves long polling alone.
        var connection = server.Connection(transports: DataFeedTransport.ServerSentEvents);
        // The feed cannot start over the only allowed transport, so ConnectAsync throws and the
        // connection ends signed out.
        await Assert.ThrowsAnyAsync<Exception>(() => connection.ConnectAsync());
        Assert.Equal(AuthState.Disconnected, connection.AuthState);
        Assert.False(connection.IsAuthorized);
    }

    [Fact]
    public async Task A_subscribe_before_connect_fails_and_leaves_no_subscription()
    {
        var connection = server.Connection();
        var rows = new Rows<PartyContract>();
        // The refused subscribe must not be registered for later: after a real connect, 500 ms
        // pass with no rows.
        await Assert.ThrowsAsync<InvalidOperationException>(() => connection.Parties.SubscribeAsync(rows));
        await connection.ConnectAsync();
        await Task.Delay(500);
        Assert.Empty(rows.Messages);
    }

    [Fact]
    public async Task Dispose_after_the_feed_is_down_does_not_throw()
    {
        var connection = await server.ConnectAsync();
        var subscription = await connection.Parties.SubscribeAsync(new Rows<PartyContract>());
        connection.Dispose();
        subscription.Dispose();
    }

    [Fact]
    public async Task A_live_ticker_is_refused_and_the_first_subscription_keeps_its_rows()
    {
        var connection = await server.ConnectAsync();
        var rows = new Rows<PartyContract>();
        using var subscription = await connection.Parties.SubscribeAsync(rows, "P");
        await rows.EndOfStreamAsync();
        // A second subscribe under the same ticker is refused while the first is live, and the
        // first keeps receiving changes.
        await Assert.ThrowsAsync<InvalidOperationException>(() => connection.Parties.SubscribeAsync(new Rows<PartyContract>(), "P"));

        await connection.Parties.UpdateAsync("P1", new PartyContract { Email = "reused@p1.example" });
        await rows.WaitAsync(r => r.Current["P1"].Email == "reused@p1.example");
    }

    [Fact]
    public async Task An_expired_token_is_refreshed_and_the_feed_sends_its_rows_again()
    {
        var connection = await shortTokens.ConnectAsync();
        var rows = new Rows<PartyContract>();
        using var subscription = await connection.Parties.SubscribeAsync(rows);
        await rows.EndOfStreamAsync();
        // Clearing after the first load means the reset awaited next can only come from the feed
        // starting again once the short token has been refreshed.
        rows.Clear();
        await rows.WaitAsync(r => r.Messages.Contains("reset"));
        await rows.EndOfStreamAsync();
        Assert.Equal(["P1"], rows.Current.Keys);
        Assert.Equal(AuthState.Connected, connection.AuthState);
    }

    [Fact]
    public async Task A_blocked_accounts_feed_ends_the_sign_in()
    {
        // On the second stand-in, since the first one's trader2 is blocked by the test above.
        var trader = await shortTokens.ConnectAsync("trader2");
        var feedError = new TaskCompletionSource<Exception>();
        trader.FeedError += (_, e) => feedError.TrySetResult(e.Exception);
        await (await shortTokens.ConnectAsync("sysadmin", system: true)).Accounts.BlockAsync(2);

        // The feed's refresh for the blocked account is refused with E_INVALID_REFRESH_TOKEN,
        // which reaches FeedError, and the connection ends signed out.
        Assert.Equal("E_INVALID_REFRESH_TOKEN", (await feedError.Task.WaitAsync(TimeSpan.FromSeconds(15))).Message);
        Assert.Equal(AuthState.Disconnected, trader.AuthState);
    }
}
