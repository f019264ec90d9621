// Stand-in of the back end server, for running the client library here: the seeded currency quotes.
// Not the real server.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class CurrencyQuotes
{
    public static void Map(Backend b)
    {
        var quotes = b["currencyQuotes"];
        // The quote in force on a date (today where none is given) is the latest one set on or before it.
        b.Post("/api/currencyQuote/get", c =>
        {
            var currency = (string)c["currency"];
            var date = c["date"]?.Type == JTokenType.String ? DateTime.Parse((string)c["date"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal) : DateTime.UtcNow;
            var known = quotes.All.Where(q => (string)q["currency"] == currency).ToList();
            if (known.Count == 0)
                throw ApiError.NotFound("currency " + currency);
            var quote = known.Where(q => (DateTime)q["date"] <= date).MaxBy(q => (DateTime)q["date"]);
            return new { currency, date = quote?["date"] ?? date, value = quote?["value"], lot = quote?["lot"] };
        });
    }
}
