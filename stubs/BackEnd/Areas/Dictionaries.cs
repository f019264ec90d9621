// Stand-in of the back end server, for running the client library here: the seeded dictionaries.
// Not the real server.
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Dictionaries
{
    public static void Map(Backend b)
    {
        var dictionaries = b["dictionaries"];
        b.Post("/api/dictionary/list", c => new { dictionaryTypes = dictionaries.All.Select(d => new { typeName = d["id"], count = ((JArray)d["entries"]).Count }) });
        b.Post("/api/dictionary/get", c =>
        {
            var dictionary = dictionaries.Get(c["typeName"], "dictionary");
            return new { dictionary = new { typeName = dictionary["id"], entries = dictionary["entries"] } };
        });
    }
}
