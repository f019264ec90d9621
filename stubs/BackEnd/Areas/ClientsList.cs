// Stand-in of the back end server, for running the client library here: each party's list of clients
// and its feed. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class ClientsList
{
    public static void Map(Backend b)
    {
        var clients = b["clientsList"];
        // The caller's party owns the clients it lists; deleting one makes it inactive.
        IEnumerable<JObject> Own(string login) => clients.All.Where(x => (string)x["owner"] == (string)b.Account(login)["party"]);
        JObject Get(Call c) => Own(c.Login).FirstOrDefault(x => (int)x["id"] == (int)c["id"]) ?? throw ApiError.NotFound("client " + c["id"]);
        object Answer(JObject client) => new
        {
            partyClient = client,
            errors = Backend.ErrorSet(),
        };
        object Save(JObject client, JToken id, JToken owner, JToken active)
        {
            (client["id"], client["owner"]) = (id, owner);
            if (client["active"]?.Type != JTokenType.Boolean)
                client["active"] = active;
            return Answer(clients.Put(client));
        }
        object SetActive(Call c, bool active)
        {
            var client = Get(c);
            client["active"] = active;
            return Answer(client);
        }

        b.Feeds.Bind("clientsList", q => Own(q.Login));
        b.Post("/api/clientslist/list", c => new { clientsList = Own(c.Login).Where(x => (bool)c["includeInactive"] || (bool)x["active"]) });
        b.Post("/api/clientslist/get", c => new { partyClient = Get(c) });
        b.Post("/api/clientslist/create", c => Save((JObject)c["partyClient"], null, c.User["party"], true));
        b.Post("/api/clientslist/update", c =>
        {
            var stored = Get(c);
            return Save((JObject)c["partyClient"], stored["id"], stored["owner"], stored["active"]);
        });
        b.Post("/api/clientslist/delete", c => SetActive(c, false));
        b.Post("/api/clientslist/restore", c => SetActive(c, true));
    }
}
