// Stand-in of the back end server, for running the client library here: the feed protocol over the
// hub (subscribe, update, unsubscribe; add, update, remove, eos). Not the real server.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackEnd;

/// <summary>What a feed lists for one subscriber: the signed-in login, the subscription's filter and its ticker.</summary>
public sealed record FeedQuery(string Login, JToken Filter, string Ticker = null)
{
    /// <summary>The filter's value of a key, or null where the filter is null or lacks it.</summary>
    public JToken this[string key] => Filter is JObject filter && filter[key] is { Type: not JTokenType.Null } value ? value : null;
}

public sealed class Feeds(Backend backend)
{
    private readonly Dictionary<string, Func<FeedQuery, IEnumerable<JObject>>> sources = new(StringComparer.OrdinalIgnoreCase);
    private readonly List<Subscription> subscriptions = [];

    /// <summary>Binds a feed name to the rows it lists; each row's "id" keys it.</summary>
    public void Bind(string feed, Func<FeedQuery, IEnumerable<JObject>> rows) => sources[feed] = rows;

    public object Invoke(HubCall call)
    {
        var ticker = (string)call.Args[0];
        lock (subscriptions)
        {
            var subscription = subscriptions.FirstOrDefault(s => s.ConnectionId == call.ConnectionId && s.Hub.Equals(call.Hub, StringComparison.OrdinalIgnoreCase) && s.Ticker == ticker);
            switch (call.Method.ToLowerInvariant())
            {
                case "subscribe":
                    if (!sources.ContainsKey(call.Hub))
                        throw new InvalidOperationException("Unknown feed " + call.Hub);
                    if (subscription != null)
                        subscriptions.Remove(subscription);
                    subscription = new Subscription(call.ConnectionId, call.Hub, ticker, call.User, call.Args.Count > 1 ? call.Args[1] : null);
                    subscriptions.Add(subscription);
                    Refresh(subscription);
                    backend.Hub.Send(call.ConnectionId, call.Hub, "eos", ticker);
                    return null;
                case "update":
                    if (subscription == null)
                        throw new InvalidOperationException("E_NOT_SUBSCRIBED");
                    subscription.Filter = call.Args.Count > 1 ? call.Args[1] : null;
                    Refresh(subscription);
                    return null;
                case "unsubscribe":
                    subscriptions.Remove(subscription);
                    return null;
                default:
                    throw new InvalidOperationException("Unknown method " + call.Method);
            }
        }
    }

    /// <summary>Sends each subscriber what changed in its rows since it was last told.</summary>
    public void Refresh()
    {
        lock (subscriptions)
            foreach (var subscription in subscriptions)
                Refresh(subscription);
    }

    public void Drop(string connectionId)
    {
        lock (subscriptions)
            subscriptions.RemoveAll(s => s.ConnectionId == connectionId);
    }

    private void Refresh(Subscription s)
    {
        var rows = sources[s.Hub](new FeedQuery(s.Login, s.Filter, s.Ticker)).ToList();
        var now = new Dictionary<string, string>();
        foreach (var row in rows)
        {
            var id = (string)row["id"];
            var json = row.ToString(Formatting.None);
            now[id] = json;
            if (!s.Sent.TryGetValue(id, out var sent))
                backend.Hub.Send(s.ConnectionId, s.Hub, "add", s.Ticker, id, row);
            else if (sent != json)
                backend.Hub.Send(s.ConnectionId, s.Hub, "update", s.Ticker, id, row);
        }
        foreach (var id in s.Sent.Keys.Except(now.Keys))
            backend.Hub.Send(s.ConnectionId, s.Hub, "remove", s.Ticker, id);
        s.Sent = now;
    }

    private sealed class Subscription(string connectionId, string hub, string ticker, string login, JToken filter)
    {
        public string ConnectionId { get; } = connectionId;
        public string Hub { get; } = hub;
        public string Ticker { get; } = ticker;
        public string Login { get; } = login;
        public JToken Filter { get; set; } = filter;
        public Dictionary<string, string> Sent { get; set; } = [];
    }
}
