// Stand-in of the back end server, for running the client library here: parties. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Parties
{
    public static void Map(Backend b)
    {
        var parties = b["parties"];
        // The feed lists the subscriber's own party, or every party with the filter's allParties.
        b.Feeds.Bind("parties", q => parties.All.Where(p => q["allParties"]?.Value<bool>() == true || (string)p["id"] == (string)b.Account(q.Login)["party"]));
        b.Post("/api/party/get", c => new { party = parties.Get(c["id"], "party") });
        b.Post("/api/party/create", c => new { party = parties.Put((JObject)c["party"]), errors = new JObject() });
        b.Post("/api/party/update", c =>
        {
            var party = (JObject)parties.Get(c["id"], "party").DeepClone();
            party.Merge(c["party"], new JsonMergeSettings { MergeNullValueHandling = MergeNullValueHandling.Ignore });
            party["id"] = c["id"];
            return new { party = parties.Put(party), errors = new JObject() };
        });
        b.Post("/api/party/search", c =>
        {
            var query = ((string)c["query"] ?? "").ToLowerInvariant();
            bool In(JObject p, params string[] keys) => keys.Any(k => (p[k] is JObject text ? text.Values().ToList() : [p[k]]).Any(v => ((string)v ?? "").ToLowerInvariant().Contains(query)));
            var found = parties.All.Where(p => (string)c["where"] switch
            {
                "ID" => In(p, "id"),
                "CODE" => In(p, "code"),
                "NAME" => In(p, "shortName", "fullName"),
                _ => In(p, "id", "code", "shortName", "fullName"),
            });
            return new { results = found.Take(c["max"]?.Type == JTokenType.Integer ? (int)c["max"] : int.MaxValue) };
        });
    }
}
