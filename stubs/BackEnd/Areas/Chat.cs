// Stand-in of the back end server, for running the client library here: chat messages between two
// accounts, the conversation feed and the chat list feed. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Chat
{
    public static void Map(Backend b)
    {
        var messages = b["chat"];
        int Sender(JObject m) => (int)m["sender"]["id"];
        int Receiver(JObject m) => (int)m["receiver"]["id"];
        // The partner of a message seen by the given account, or null where that account is not in it.
        int? Partner(JObject m, int me) => Sender(m) == me ? Receiver(m) : Receiver(m) == me ? Sender(m) : null;
        int Me(string login) => (int)b.Account(login)["id"];

        // The messages between the subscriber and the filter's account, the latest "count" of them where set.
        b.Feeds.Bind("conversation", q =>
        {
            var rows = messages.All.Where(m => Partner(m, Me(q.Login)) is { } partner && partner == (int?)q["accountId"]).ToList();
            return (int?)q["count"] is int count and > 0 ? rows.TakeLast(count) : rows;
        });
        // One row per partner: the latest message and how many of the partner's messages are unread.
        b.Feeds.Bind("chatList", q => messages.All.GroupBy(m => Partner(m, Me(q.Login))).Where(g => g.Key != null).Select(g => new JObject
        {
            ["id"] = g.Key.ToString(),
            ["partner"] = b["accounts"].Find(g.Key).DeepClone(),
            ["lastMessage"] = g.Last().DeepClone(),
            ["date"] = g.Last()["dateTime"],
            ["unread"] = g.Count(m => Receiver(m) == Me(q.Login) && !(bool)m["isRead"]),
        }));
        b.Post("/api/chat/send", c =>
        {
            messages.Put(new JObject
            {
                ["isRead"] = false, ["dateTime"] = Backend.Timestamp(DateTime.UtcNow), ["text"] = c["text"],
                ["sender"] = c.User.DeepClone(), ["receiver"] = b["accounts"].Get(c["receiverId"], "account").DeepClone(),
            });
            return null;
        });
        // Marks read what the given account sent to the caller.
        b.Post("/api/chat/markRead", c =>
        {
            foreach (var m in messages.All.Where(m => Sender(m) == (int)c["accountId"] && Receiver(m) == c.UserId))
                m["isRead"] = true;
            return null;
        });
    }
}
