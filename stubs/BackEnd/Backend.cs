// Stand-in of the back end server, for running the client library here: the in-memory state, the
// API envelope and the table of served URLs. Not the real server.
using System.Collections.Concurrent;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackEnd;

/// <summary>A refusal: answered as {"success":false,"error":Code,"message":{"en","ru"}}.</summary>
public sealed class ApiError(string code, string en, string ru = null, int status = 400) : Exception(code)
{
    public string Code { get; } = code;
    public int Status { get; } = status;
    public JObject Body() => new() { ["success"] = false, ["error"] = Code, ["message"] = new JObject { ["en"] = en, ["ru"] = ru ?? en } };
    public static ApiError NotFound(string what) => new("E_NOT_FOUND", what + " not found", "Не найдено: " + what);
}

/// <summary>One served API call: the caller's JSON body and the signed-in account.</summary>
public sealed class Call
{
    public Backend Backend { get; init; }
    public string Url { get; init; }
    public JObject Body { get; init; }
    public JObject User { get; init; }
    public string Login => (string)User["login"];
    public int UserId => (int)User["id"];
    public string Correlation { get; init; }
    public JToken this[string key] => Body[key];
}

/// <summary>The stand-in's whole state: one instance per started server.</summary>
public sealed class Backend
{
    public static readonly JsonSerializerSettings Json = new() { DateParseHandling = DateParseHandling.None };

    private readonly Dictionary<string, Func<Call, object>> handlers = new(StringComparer.OrdinalIgnoreCase);
    private readonly ConcurrentDictionary<string, Collection> collections = new(StringComparer.OrdinalIgnoreCase);
    private readonly ConcurrentDictionary<string, string> accessTokens = new();
    private readonly ConcurrentDictionary<string, string> refreshTokens = new();

    public Backend(JObject seed)
    {
        Seed = seed;
        Feeds = new Feeds(this);
        Hub = new SignalRHost(http => UserOf(http)?.Value<string>("login"), Feeds.Invoke);
        Hub.Disconnected += Feeds.Drop;
        // Each area under BackEnd.Areas maps its own URLs and feeds with a static Map(Backend).
        foreach (var area in typeof(Backend).Assembly.GetTypes().Where(t => t.Namespace == "BackEnd.Areas"))
            area.GetMethod("Map", BindingFlags.Public | BindingFlags.Static, [typeof(Backend)])?.Invoke(null, [this]);
    }

    public JObject Seed { get; }
    public SignalRHost Hub { get; }
    public Feeds Feeds { get; }

    /// <summary>Raised after each API call that was served, refused or not.</summary>
    public event Action<Call, ApiError> Served;

    /// <summary>The named collection, made on first use from the seed's array of that name.</summary>
    public Collection this[string name] => collections.GetOrAdd(name, n => new Collection(Seed[n] as JArray));

    public void Post(string url, Func<Call, object> handler) => handlers[url] = handler;

    /// <summary>A time as the library writes it, e.g. 2020-01-02T03:04:05Z.</summary>
    public static string Timestamp(DateTime utc) => utc.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>A document validation error set (DocumentValidationErrorSet) of these field errors.</summary>
    public static JObject ErrorSet(JArray fieldErrors = null) => new()
    {
        ["documentError"] = null, ["fieldErrors"] = fieldErrors ?? [], ["xmlErrors"] = new JArray(), ["xml"] = null, ["hasAny"] = fieldErrors?.Count > 0,
    };

    /// <summary>Serves a plain GET URL, without a sign-in (its query grants it, as a file link's guid): the query's values are the call's body, the answer's "bytes" the response.</summary>
    public void Get(string url, Func<Call, object> handler) => handlers["GET " + url] = handler;

    public JObject Account(string login) => this["accounts"].All.FirstOrDefault(a => (string)a["login"] == login);

    public JObject UserOf(HttpContext http)
    {
        var header = http.Request.Headers.Authorization.ToString();
        return header.StartsWith("Bearer ") && accessTokens.TryGetValue(header[7..], out var login) ? Account(login) : null;
    }

    /// <summary>Seconds an access token lives; null: until its account is signed out.</summary>
    public double? TokenLifetime { get; init; }

    /// <summary>Signs a user in: a new token pair for that login.</summary>
    public JObject Tokens(string login)
    {
        var access = Guid.NewGuid().ToString("N");
        var refresh = Guid.NewGuid().ToString("N");
        accessTokens[access] = login;
        refreshTokens[refresh] = login;
        if (TokenLifetime is { } seconds)
            _ = Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(t => accessTokens.TryRemove(access, out _));
        return new JObject { ["success"] = true, ["access_token"] = access, ["token_type"] = "bearer", ["refresh_token"] = refresh };
    }

    public bool UseRefreshToken(string refresh, out string login) => refreshTokens.TryRemove(refresh ?? "", out login);

    /// <summary>Ends every session of a login, access and refresh tokens, as when the account is blocked or deleted.</summary>
    public void SignOut(string login)
    {
        foreach (var tokens in new[] { accessTokens, refreshTokens })
            foreach (var token in tokens.Where(t => t.Value == login).Select(t => t.Key).ToList())
                tokens.TryRemove(token, out _);
    }

    public (int Status, JObject Body) Serve(HttpContext http, string url, string text)
    {
        var user = UserOf(http) ?? (url.StartsWith("GET ") ? new JObject() : null);
        if (user == null)
            return (401, new ApiError("E_NOT_AUTHORIZED", "Not authorized", "Не авторизован", 401).Body());
        if (!handlers.TryGetValue(url, out var handler))
            return (404, ApiError.NotFound(url).Body());
        var call = new Call
        {
            Backend = this, Url = url, User = user, Correlation = http.Request.Headers["X-Correlation-Id"].FirstOrDefault() ?? Guid.NewGuid().ToString("N"),
            Body = string.IsNullOrWhiteSpace(text) ? new JObject() : JsonConvert.DeserializeObject<JObject>(text, Json),
        };
        try
        {
            object result;
            lock (this)
                result = handler(call);
            var body = result as JObject ?? (result == null ? new JObject() : JObject.FromObject(result));
            body.AddFirst(new JProperty("success", true));
            Served?.Invoke(call, null);
            return (200, body);
        }
        catch (ApiError e)
        {
            Served?.Invoke(call, e);
            return (e.Status, e.Body());
        }
        finally
        {
            // Every change an HTTP call made reaches the feeds' subscribers.
            Feeds.Refresh();
        }
    }
}

/// <summary>One in-memory collection of JSON rows keyed by their "id".</summary>
public sealed class Collection
{
    private readonly List<JObject> rows = [];
    private int lastId;

    public Collection(JArray seed)
    {
        foreach (var row in seed?.OfType<JObject>() ?? [])
            Put((JObject)row.DeepClone());
    }

    public IEnumerable<JObject> All { get { lock (rows) return rows.ToList(); } }

    public JObject Find(JToken id) { lock (rows) return rows.FirstOrDefault(r => JToken.DeepEquals(r["id"], id) || (string)r["id"] == (string)id); }

    public JObject Get(JToken id, string what) => Find(id) ?? throw ApiError.NotFound(what + " " + id);

    /// <summary>Adds the row, or replaces the row of its id; a row without id gets the next number.</summary>
    public JObject Put(JObject row)
    {
        lock (rows)
        {
            if (row["id"] == null || row["id"].Type == JTokenType.Null || (row["id"].Type == JTokenType.Integer && (int)row["id"] == 0))
                row["id"] = ++lastId;
            else if (row["id"].Type == JTokenType.Integer)
                lastId = Math.Max(lastId, (int)row["id"]);
            var index = rows.FindIndex(r => JToken.DeepEquals(r["id"], row["id"]));
            if (index < 0) rows.Add(row); else rows[index] = row;
            return row;
        }
    }

    public bool Remove(JToken id) { lock (rows) return rows.RemoveAll(r => JToken.DeepEquals(r["id"], id)) > 0; }
}
