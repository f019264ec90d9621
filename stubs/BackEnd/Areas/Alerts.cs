// Stand-in of the back end server, for running the client library here: alerts. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Alerts
{
    public static void Map(Backend b)
    {
        var alerts = b["alerts"];
        var subscriptions = new Dictionary<string, JArray>();
        // Each user sees the alerts not yet read that were sent to that user.
        b.Feeds.Bind("alerts", q => alerts.All.Where(a => (string)a["login"] == q.Login && !(bool)a["isRead"]));
        b.Post("/api/alert/markRead", c => { alerts.Get(c["id"], "alert")["isRead"] = true; return null; });
        b.Post("/api/alert/updateSubscription", c => { subscriptions[c.Login] = c["instruments"] as JArray ?? []; return null; });
        b.Post("/api/alert/instrumentSubscriptions", c => new { instruments = subscriptions.GetValueOrDefault(c.Login) ?? [] });
    }
}
