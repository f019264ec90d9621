// Stand-in of the back end server, for running the client library here: the SignalR 2 hub transport (long polling).
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackEnd;

/// <summary>
/// One hub method invocation received from a client. Hub and Method arrive lowercased, since
/// SignalR matches both without regard to case.
/// </summary>
public sealed class HubCall
{
    public string ConnectionId;
    public string User;
    public string Hub;
    public string Method;
    public JArray Args;
}

/// <summary>
/// The server side of the SignalR 2 wire protocol as the Microsoft.AspNet.SignalR.Client 2.4.2
/// client speaks it over long polling: negotiate, connect, reconnect, start, poll, send, abort and
/// ping under one path. Server-sent events and web sockets are refused with a 400, so that the
/// client's AutoTransport settles on long polling.
/// </summary>
public sealed class SignalRHost
{
    // A poll is held this long when nothing is queued; negotiate gives it as ConnectionTimeout.
    private const int PollSeconds = 5;
    // A connection that has no poll held and has not been seen for this long ends; negotiate gives
    // it as DisconnectTimeout. An ended connection is forgotten after the same time.
    private const int DisconnectSeconds = 30;
    private const string Transport = "longPolling";
    private const string JsonType = "application/json; charset=utf-8";
    private const string NotAuthorized = "{\"success\":false,\"error\":\"E_NOT_AUTHORIZED\",\"message\":{\"en\":\"Not authorized\",\"ru\":\"Не авторизован\"}}";
    // Answers a receive on an unknown or timed-out connection: the client raises it as an error
    // and disconnects.
    private const string Gone = "{\"E\":\"The connection is not known to the server or has timed out.\"}";

    private readonly Func<HttpContext, string> authenticate;
    private readonly Func<HubCall, object> invoke;
    private readonly ConcurrentDictionary<string, Connection> byToken = new ConcurrentDictionary<string, Connection>();
    private readonly ConcurrentDictionary<string, Connection> byId = new ConcurrentDictionary<string, Connection>();
    private Timer sweeper;
    private string path;

    /// <summary>
    /// authenticate returns the signed-in user for a request with a live bearer token, or null
    /// (then every SignalR URL answers 401). invoke runs each hub method call received via send:
    /// its return value goes back as the result, an exception thrown as the hub error (its message).
    /// </summary>
    public SignalRHost(Func<HttpContext, string> authenticate, Func<HubCall, object> invoke)
    {
        this.authenticate = authenticate;
        this.invoke = invoke;
    }

    /// <summary>
    /// Raised once when a connection ends, by the client's abort or by not being polled for
    /// DisconnectTimeout; runs on the abort request or on a timer thread and must not throw.
    /// </summary>
    public event Action<string> Disconnected;

    public void Map(WebApplication app, string path = "/api/feed/signalr")
    {
        this.path = path;
        app.Map(path + "/{command}", Handle);
        sweeper = new Timer(_ => Sweep(), null, 1000, 1000);
    }

    /// <summary>
    /// Queues the client method call {"H":hub,"M":method,"A":args} for one connection, delivered
    /// by its held or next poll. Arguments are serialized now; an unknown or ended connection is
    /// ignored.
    /// </summary>
    public void Send(string connectionId, string hub, string method, params object[] args)
    {
        var arguments = new JArray((args ?? Array.Empty<object>()).Select(a => a == null ? JValue.CreateNull() : JToken.FromObject(a)));
        var json = new JObject { ["H"] = hub, ["M"] = method, ["A"] = arguments }.ToString(Formatting.None);
        if (connectionId == null || !byId.TryGetValue(connectionId, out var c))
            return;

        lock (c)
        {
            if (c.Ended)
                return;
            c.Queue.Add((++c.Seq, json));
            c.Wake.TrySetResult();
        }
    }

    private async Task Handle(HttpContext ctx)
    {
        var user = authenticate(ctx);
        if (user == null)
        {
            await Write(ctx, 401, NotAuthorized);
            return;
        }

        var command = (string)ctx.Request.RouteValues["command"];
        var query = ctx.Request.Query;
        if (command == "negotiate" || command == "ping")
        {
            await Write(ctx, 200, command == "ping" ? "{\"Response\":\"pong\"}" : Negotiate(user));
            return;
        }
        if (query["transport"] != Transport)
        {
            await Write(ctx, 400, "Protocol error: Unknown transport.", "text/plain");
            return;
        }

        byToken.TryGetValue((string)query["connectionToken"] ?? "", out var c);
        if (c != null && c.User != user)
        {
            await Write(ctx, 403, "Unrecognized user identity. The user identity cannot change during an active SignalR connection.", "text/plain");
            return;
        }

        switch (command)
        {
            case "connect":
            case "reconnect":
            case "poll":
                await Write(ctx, 200, await Receive(c, command, query["messageId"], ctx.RequestAborted));
                break;
            case "start":
                await Write(ctx, 200, c == null || c.Ended ? Gone : "{\"Response\":\"started\"}");
                break;
            case "send":
                var message = ReadInvocation(await new StreamReader(ctx.Request.Body, Encoding.UTF8).ReadToEndAsync());
                if (message == null)
                    await Write(ctx, 400, "Protocol error: no hub invocation in the data field.", "text/plain");
                else
                    await Write(ctx, 200, Invoke(c, message));
                break;
            case "abort":
                if (c != null)
                    End(c, aborted: true);
                await Write(ctx, 200, "", "text/plain");
                break;
            default:
                ctx.Response.StatusCode = 404;
                break;
        }
    }

    private string Negotiate(string user)
    {
        var c = new Connection { Id = Guid.NewGuid().ToString(), Token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)), User = user };
        byToken[c.Token] = c;
        byId[c.Id] = c;
        return new JObject
        {
            ["Url"] = path,
            ["ConnectionToken"] = c.Token,
            ["ConnectionId"] = c.Id,
            // No keep-alives are sent (long polling has none), so the client's reconnect window is
            // the DisconnectTimeout alone, the same as the server's.
            ["KeepAliveTimeout"] = null,
            ["DisconnectTimeout"] = (double)DisconnectSeconds,
            ["ConnectionTimeout"] = (double)PollSeconds,
            ["TryWebSockets"] = false,
            ["ProtocolVersion"] = "1.5",
            ["TransportConnectTimeout"] = 5.0,
            ["LongPollDelay"] = 0.0,
        }.ToString(Formatting.None);
    }

    /// <summary>
    /// connect answers at once with the init message (S:1), reconnect at once, and poll holds until
    /// a message is queued or PollSeconds pass. messageId acknowledges every message up to it; the
    /// rest are sent again, so a batch lost with an aborted poll is not lost for the client.
    /// </summary>
    private async Task<string> Receive(Connection c, string command, string messageId, CancellationToken aborted)
    {
        if (c == null)
            return Gone;

        long.TryParse(messageId, NumberStyles.None, CultureInfo.InvariantCulture, out var acknowledged);
        Task wake;
        lock (c)
        {
            if (c.Ended && !c.Aborted)
                return Gone;
            c.Seen = DateTime.UtcNow;
            c.Queue.RemoveAll(m => m.Seq <= acknowledged);
            if (command != "poll" || c.Queue.Count > 0 || c.Ended)
                return Batch(c, init: command == "connect");

            c.Wake.TrySetResult(); // ends an earlier poll the client gave up on
            c.Wake = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            wake = c.Wake.Task;
            c.Polls++;
        }

        await Task.WhenAny(wake, Task.Delay(TimeSpan.FromSeconds(PollSeconds), aborted));
        lock (c)
        {
            c.Polls--;
            c.Seen = DateTime.UtcNow;
            return Batch(c, init: false);
        }
    }

    // The persistent connection envelope: C is the cursor the client sends back as messageId.
    private static string Batch(Connection c, bool init)
    {
        var messages = c.Ended ? "" : string.Join(",", c.Queue.Select(m => m.Json));
        return "{\"C\":\"" + c.Seq.ToString(CultureInfo.InvariantCulture) + "\"" + (init ? ",\"S\":1" : "") + ",\"M\":[" + messages + "]}";
    }

    // The send body is a form, data=<url-encoded JSON>, posted without a Content-Type; read as HTTP bodies
    // are, so dates stay as sent.
    private static JObject ReadInvocation(string body)
    {
        var data = body.Split('&').Select(p => p.Split('=', 2)).FirstOrDefault(p => p.Length == 2 && p[0] == "data");
        try
        {
            return data == null ? null : JsonConvert.DeserializeObject<JObject>(WebUtility.UrlDecode(data[1]), Backend.Json);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    // Answers {"I":id,"R":result}, or {"I":id,"E":message,"H":true} so that the client throws a HubException.
    private string Invoke(Connection c, JObject message)
    {
        var response = new JObject { ["I"] = message["I"] };
        try
        {
            if (c == null || c.Ended)
                throw new InvalidOperationException("The connection is not known to the server or has timed out.");
            lock (c)
                c.Seen = DateTime.UtcNow;

            var result = invoke(new HubCall
            {
                ConnectionId = c.Id,
                User = c.User,
                Hub = ((string)message["H"])?.ToLowerInvariant(),
                Method = ((string)message["M"])?.ToLowerInvariant(),
                Args = message["A"] as JArray ?? new JArray(),
            });
            if (result != null)
                response["R"] = JToken.FromObject(result);
        }
        catch (Exception e)
        {
            response["E"] = e.Message;
            response["H"] = true;
        }
        return response.ToString(Formatting.None);
    }

    private void Sweep()
    {
        var now = DateTime.UtcNow;
        foreach (var c in byToken.Values)
        {
            bool idle, ended;
            lock (c)
            {
                idle = now - c.Seen > TimeSpan.FromSeconds(DisconnectSeconds);
                ended = c.Ended;
            }
            if (ended && idle)
                byToken.TryRemove(c.Token, out _);
            else if (idle)
                End(c, aborted: false);
        }
    }

    private void End(Connection c, bool aborted)
    {
        lock (c)
        {
            // A poll that came in since the sweep looked keeps the connection.
            if (c.Ended || (!aborted && (c.Polls > 0 || DateTime.UtcNow - c.Seen <= TimeSpan.FromSeconds(DisconnectSeconds))))
                return;
            c.Ended = true;
            c.Aborted = aborted;
            c.Seen = DateTime.UtcNow;
            c.Queue.Clear();
            c.Wake.TrySetResult();
        }
        byId.TryRemove(c.Id, out _);
        Disconnected?.Invoke(c.Id);
    }

    private static Task Write(HttpContext ctx, int status, string body, string contentType = JsonType)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = contentType;
        return ctx.Response.WriteAsync(body);
    }

    private sealed class Connection
    {
        public string Id, Token, User;
        public readonly List<(long Seq, string Json)> Queue = new List<(long Seq, string Json)>();
        public long Seq;
        public TaskCompletionSource Wake = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        public int Polls;
        public DateTime Seen = DateTime.UtcNow;
        public bool Ended, Aborted;
    }
}
