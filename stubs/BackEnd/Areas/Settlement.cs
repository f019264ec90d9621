// Stand-in of the back end server, for running the client library here: depo accounts, settlement
// accounts and settlement schemes, with their feeds. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Settlement
{
    public static void Map(Backend b)
    {
        // Each kept as callers send it, under the request's key ("account" or "scheme").
        void Serve(string url, string feed, string key, string what)
        {
            var rows = b[feed];
            b.Feeds.Bind(feed, q => rows.All);
            b.Post($"/api/{url}/get", c => new JObject { [key] = rows.Get(c["id"], what) });
            b.Post($"/api/{url}/create", c =>
            {
                var row = (JObject)c[key];
                row["id"] = null;
                return new JObject { [key] = rows.Put(row), ["errors"] = new JObject() };
            });
            b.Post($"/api/{url}/update", c =>
            {
                var row = (JObject)c[key];
                row["id"] = rows.Get(c["id"], what)["id"];
                return new JObject { [key] = rows.Put(row), ["errors"] = new JObject() };
            });
            b.Post($"/api/{url}/delete", c => { rows.Remove(rows.Get(c["id"], what)["id"]); return null; });
        }
        Serve("depoAccount", "depoAccounts", "account", "depo account");
        Serve("settlementAccount", "settlementAccounts", "account", "settlement account");
        Serve("settlementScheme", "settlementSchemes", "scheme", "settlement scheme");
    }
}
