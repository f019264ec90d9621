// Stand-in of the back end server, for running the client library here: the log, one entry for
// each API call served, and the "log" feed. Not the real server.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Logs
{
    public static void Map(Backend b)
    {
        var log = b["log"];
        b.Served += (c, error) => log.Put(new JObject
        {
            ["timestamp"] = Backend.Timestamp(DateTime.UtcNow),
            ["correlation"] = c.Correlation,
            ["source"] = c.Url,
            ["level"] = error == null ? "INFO" : "ERROR",
            ["party"] = c.User["party"],
            ["account"] = c.Login,
            ["message"] = error?.Body()["message"] ?? new JObject { ["en"] = "Served " + c.Url, ["ru"] = "Выполнен " + c.Url },
            ["content"] = c.Body.ToString(Formatting.None),
        });
        // The entry without its content, as lists, chains and the feed give it.
        static JObject Lean(JObject entry) => new(entry.Properties().Where(p => p.Name != "content"));
        // The filter's keys as the list request and the feed filter share them; a null key lets all
        // through. Timestamps share one fixed format, so they compare as text.
        static bool Match(JObject e, Func<string, JToken> filter)
        {
            bool In(string key, string field) => filter(key) is not JArray list || list.Any(v => (string)v == (string)e[field]);
            var query = ((string)filter("query"))?.ToLowerInvariant();
            var from = (string)filter("date")?["from"];
            var to = (string)filter("date")?["to"];
            return In("parties", "party") && In("accounts", "account") && In("levels", "level")
                && ((string)filter("correlation") ?? (string)e["correlation"]) == (string)e["correlation"]
                && (query == null || ((string)e["source"]).ToLowerInvariant().Contains(query) || e["message"].Values().Any(v => ((string)v ?? "").ToLowerInvariant().Contains(query)))
                && (from == null || string.CompareOrdinal((string)e["timestamp"], from) >= 0) && (to == null || string.CompareOrdinal((string)e["timestamp"], to) <= 0);
        }

        b.Feeds.Bind("log", q => log.All.Where(e => Match(e, k => q[k])).Select(Lean));
        // Newest first, a page at a time (pages count from 0).
        b.Post("/api/log/list", c =>
        {
            var found = log.All.Where(e => Match(e, k => c[k]?.Type == JTokenType.Null ? null : c[k])).Reverse().ToList();
            var page = c["page"]?.Value<int>() ?? 0;
            var size = c["pageSize"]?.Type == JTokenType.Integer ? (int)c["pageSize"] : 20;
            return new { items = found.Skip(page * size).Take(size).Select(Lean), page, pageSize = size, totalCount = found.Count };
        });
        b.Post("/api/log/get", c =>
        {
            var entry = log.Get(c["id"], "log entry");
            return new { logEntry = (string)c["includeContent"] is null or "NONE" ? Lean(entry) : entry };
        });
        b.Post("/api/log/chain", c => new { logEntries = log.All.Where(e => (string)e["correlation"] == (string)c["correlation"]).Select(Lean) });
    }
}
