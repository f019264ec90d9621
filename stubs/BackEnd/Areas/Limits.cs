// Stand-in of the back end server, for running the client library here: trading limits and their
// feed, and the seeded positions and their feed. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Limits
{
    public static void Map(Backend b)
    {
        var limits = b["limits"];
        var positions = b["positions"];
        // A filter's list lets through only the rows whose value it names; no list lets all through.
        static bool In(JToken list, JToken value) => list is not JArray names || names.Any(n => (string)n == (string)value);

        b.Feeds.Bind("limits", q => limits.All.Where(l => (q["limitType"] == null || (string)q["limitType"] == (string)l["limitType"]) && In(q["parties"], l["counteragent"])));
        b.Post("/api/limits/create", c =>
        {
            var limit = (JObject)c["limit"];
            limit["id"] = null;
            return new { limit = limits.Put(limit), errors = new JObject() };
        });
        b.Post("/api/limits/update", c =>
        {
            var limit = (JObject)c["limit"];
            limit["id"] = limits.Get(c["id"], "limit")["id"];
            return new { limit = limits.Put(limit), errors = new JObject() };
        });
        b.Post("/api/limits/delete", c => { limits.Remove(limits.Get(c["id"], "limit")["id"]); return null; });

        b.Feeds.Bind("positions", q => positions.All.Where(p => In(q["types"], p["type"]) && In(q["counterparties"], p["counterparty"])
            && In(q["instruments"]?["byCode"], p["instrument"]) && In(q["instruments"]?["byClass"], p["class"]) && In(q["instruments"]?["bySector"], p["marketSector"])));
        b.Post("/api/position/get", c => new { position = positions.Get(c["id"], "position") });
    }
}
