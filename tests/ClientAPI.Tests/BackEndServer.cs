using Microsoft.AspNetCore.Builder;
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.DataFeed;
using Xunit;

namespace ClientAPI.Tests;

/// <summary>
/// Starts the back end stand-in (stubs/BackEnd) in this process on a free loopback port, with a
/// fresh state from its seed, once for each test class that uses it.
/// </summary>
public class BackEndServer : IAsyncLifetime
{
    private WebApplication app;
    private readonly List<SellatixConnection> connections = [];

    public string Url { get; private set; }

    /// <summary>The stand-in's command line past --urls.</summary>
    protected virtual string[] Args => [];

    public async Task InitializeAsync()
    {
        app = BackEnd.Program.Create(["--urls", "http://127.0.0.1:0", .. Args]);
        await app.StartAsync();
        Url = app.Urls.First();
    }

    public async Task DisposeAsync()
    {
        foreach (var connection in connections)
            connection.Dispose();
        await app.DisposeAsync();
    }

    /// <summary>A connection to the stand-in that is not yet signed in; disposed with the server.</summary>
    public SellatixConnection Connection(string login = "trader1", string password = null, bool system = false, DataFeedTransport transports = DataFeedTransport.LongPolling)
    {
        password ??= login + "-pass";
        var connection = new SellatixConnection(new SellatixConnectionSettings
        {
            Endpoint = Url,
            Credential = system ? SellatixCredential.System(login, password) : SellatixCredential.Plain(login, password),
            Transports = transports,
        });
        connections.Add(connection);
        return connection;
    }

    /// <summary>A signed-in connection with its feed connected.</summary>
    public async Task<SellatixConnection> ConnectAsync(string login = "trader1", bool system = false)
    {
        var connection = Connection(login, system: system);
        await connection.ConnectAsync();
        Assert.Equal(SellatixConnectionState.Connected, connection.FeedConnectionState);
        return connection;
    }
}

/// <summary>The stand-in with access tokens that expire after two seconds.</summary>
public sealed class ShortTokenServer : BackEndServer
{
    protected override string[] Args => ["--token-lifetime", "2"];
}

/// <summary>Keeps the rows a subscription was sent, and the messages in the order they came.</summary>
public sealed class Rows<T> : ISubscriptionListener<T>
{
    private readonly object gate = new();
    private readonly Dictionary<string, T> rows = [];
    private readonly List<string> messages = [];

    public IReadOnlyDictionary<string, T> Current { get { lock (gate) return new Dictionary<string, T>(rows); } }

    public IReadOnlyList<string> Messages { get { lock (gate) return messages.ToList(); } }

    public void Add(string ticker, string id, T row) => Record("add " + id, () => rows[id] = row);

    public void Update(string ticker, string id, T row) => Record("update " + id, () => rows[id] = row);

    public void Remove(string ticker, string id) => Record("remove " + id, () => rows.Remove(id));

    public void EndOfStream(string ticker) => Record("eos", () => { });

    public void Reset(string ticker) => Record("reset", rows.Clear);

    /// <summary>Waits up to ten seconds for the condition, then fails with the messages seen.</summary>
    public async Task WaitAsync(Func<Rows<T>, bool> condition)
    {
        for (var i = 0; i < 500 && !condition(this); i++)
            await Task.Delay(20);
        Assert.True(condition(this), "Feed messages: " + string.Join(", ", Messages));
    }

    /// <summary>Waits for the rows that come with the end of the stream.</summary>
    public Task EndOfStreamAsync() => WaitAsync(r => r.Messages.Contains("eos"));

    public void Clear() { lock (gate) messages.Clear(); }

    private void Record(string message, Action change)
    {
        lock (gate)
        {
            change();
            messages.Add(message);
        }
    }
}
