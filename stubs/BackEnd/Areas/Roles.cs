// Stand-in of the back end server, for running the client library here: the trader and back
// officer rights of accounts. Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Roles
{
    public static void Map(Backend b)
    {
        // An account's rights are kept as last sent; an account never given any has none.
        void Serve(string kind, Collection rights)
        {
            b.Post($"/api/role/get{kind}Roles", c => new { account = rights.Find(b["accounts"].Get(c["accountId"], "account")["id"]) ?? new JObject { ["id"] = c["accountId"], ["roles"] = new JArray() } });
            b.Post($"/api/role/update{kind}Roles", c =>
            {
                var account = (JObject)c["account"];
                account["id"] = b["accounts"].Get(account["id"], "account")["id"];
                return new { account = rights.Put(account), errors = new JObject() };
            });
        }
        Serve("Trader", b["traderRoles"]);
        Serve("Back", b["backRoles"]);
    }
}
