// Stand-in of the back end server, for running the client library here: accounts and their
// passwords. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Accounts
{
    public static void Map(Backend b)
    {
        var accounts = b["accounts"];
        var users = (JArray)b.Seed["users"];
        var tabs = new Dictionary<string, string>();
        JObject User(JObject account) => users.OfType<JObject>().First(u => (string)u["login"] == (string)account["login"]);
        JObject Account(Call c) => c["id"]?.Type is JTokenType.Integer ? accounts.Get(c["id"], "account")
            : accounts.All.FirstOrDefault(a => (string)a["login"] == (string)c["login"]) ?? throw ApiError.NotFound("account " + c["login"]);
        object SetState(Call c, string state)
        {
            var account = Account(c);
            account["state"] = state;
            // A blocked or deleted account's sessions end at once.
            if (state != "ACTIVE")
                b.SignOut((string)account["login"]);
            return new { account, errors = new JObject() };
        }

        b.Feeds.Bind("accounts", q => accounts.All);
        // Other users' accounts, with the subscriber's own where the filter's "types" asks for it.
        b.Feeds.Bind("publicAccounts", q => accounts.All
            .Where(a => (string)a["state"] == "ACTIVE" && ((string)a["login"] != q.Login || q["types"]?.Value<bool>() == true))
            .Select(a => new JObject(a.Properties().Where(p => p.Name is "id" or "party" or "login" or "firstName" or "middleName" or "lastName"))));
        b.Post("/api/account/get", c => new { account = Account(c) });
        b.Post("/api/account/current", c => new { account = c.User });
        b.Post("/api/account/update", c =>
        {
            var account = (JObject)c["account"];
            var id = c["id"]?.Type is JTokenType.Integer ? c["id"] : account["id"];
            var stored = accounts.Get(id, "account");
            account["id"] = id;
            account["login"] = stored["login"];
            account["state"] = account.Value<string>("state") ?? stored["state"];
            return new { account = accounts.Put(account), errors = new JObject() };
        });
        b.Post("/api/account/block", c => SetState(c, "BLOCKED"));
        b.Post("/api/account/unblock", c => SetState(c, "ACTIVE"));
        b.Post("/api/account/ban", c => SetState(c, "BANNED"));
        b.Post("/api/account/unban", c => SetState(c, "ACTIVE"));
        b.Post("/api/account/delete", c => SetState(c, "DELETED"));
        b.Post("/api/account/restore", c => SetState(c, "ACTIVE"));
        b.Post("/api/account/resetPassword", c =>
        {
            var account = Account(c);
            User(account)["password"] = Guid.NewGuid().ToString("N")[..12];
            return new { account };
        });
        b.Post("/api/account/adminChangePassword", c =>
        {
            User(accounts.Get(c["userId"], "account"))["password"] = c["newPassword"];
            return new { errors = new JObject() };
        });
        b.Post("/api/account/changePassword", c =>
        {
            var user = User(c.User);
            if ((string)user["password"] != (string)c["oldPassword"])
                throw new ApiError("E_INVALID_PASSWORD", "Wrong old password", "Неверный старый пароль");
            user["password"] = c["newPassword"];
            return new { errors = new JObject() };
        });
        b.Post("/api/account/getTabs", c => new { tabs = tabs.GetValueOrDefault(c.Login) });
        b.Post("/api/account/saveTabs", c => new { tabs = tabs[c.Login] = (string)c["tabs"] });
    }
}
