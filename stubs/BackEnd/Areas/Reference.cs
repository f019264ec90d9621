// Stand-in of the back end server, for running the client library here: reference data (market
// sectors, instrument classes, instruments and the bond calculation, party identifier types, loan
// terms) and the last instrument prices feed, all seeded. Not the real server.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Reference
{
    public static void Map(Backend b)
    {
        var sectors = b["marketSectors"];
        var classes = b["instrumentClasses"];
        var instruments = b["instruments"];
        var loanTerms = b["loanTerms"];
        var prices = b["lastInstrumentPrices"];
        bool Shown(Call c, JObject row) => (bool)row["isActive"] || c["includeInactive"]?.Value<bool>() == true;
        // An inactive row is not found unless the call asks for inactive ones too.
        JObject Get(Call c, Collection rows, string what)
        {
            var row = rows.Get(c["id"], what);
            return Shown(c, row) ? row : throw ApiError.NotFound(what + " " + c["id"]);
        }

        b.Post("/api/marketSector/get", c => new { marketSector = Get(c, sectors, "market sector") });
        b.Post("/api/marketSector/list", c => new { marketSectors = sectors.All.Where(r => Shown(c, r)) });
        b.Post("/api/instrumentClass/get", c => new { instrumentClass = Get(c, classes, "instrument class") });
        b.Post("/api/instrumentClass/list", c => new
        {
            instrumentClasses = classes.All.Where(r => Shown(c, r) && ((string)c["marketSectorId"] == null || (string)c["marketSectorId"] == (string)r["marketSectorId"])),
        });
        b.Post("/api/instrument/get", c => new { instrument = Get(c, instruments, "instrument") });
        b.Post("/api/instrument/list", c => new { instruments = instruments.All.Where(r => Shown(c, r)) });
        b.Post("/api/partyIdentifierType/list", c => new { partyIdentifierTypes = b.Seed["partyIdentifierTypes"] });
        b.Post("/api/loanTerm/get", c => new { loanTerm = loanTerms.Get(c["id"], "loan term") });
        b.Post("/api/loanTerm/list", c => new { loanTerms = loanTerms.All });
        b.Feeds.Bind("lastInstrumentPrices", q => prices.All);

        // Par value and nominal amount of the quantity, and the coupon accrued from the start of the
        // bond's current coupon to the date, on the day count of its basis (ACT/365 unless it says).
        b.Post("/api/instrument/calcBondParams", c =>
        {
            var bond = instruments.Get(c["id"], "bond");
            var coupon = bond["currentCoupon"] as JObject;
            if ((string)bond["$type"] != "Bond" || coupon == null)
                throw ApiError.NotFound("bond " + c["id"]);
            var date = DateTime.Parse((string)c["date"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            var start = DateTime.Parse((string)coupon["startDate"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            var par = (decimal?)coupon["unitNominal"] ?? (decimal)bond["unitNominalDefault"];
            var year = int.TryParse(((string)bond["couponPeriodBasis"])?.Split('/').Last(), out var days) ? days : 365;
            var nominal = (decimal)c["quantity"] * par;
            return new
            {
                parValue = par,
                nominalAmount = nominal,
                couponStartDate = coupon["startDate"],
                couponRate = coupon["couponRate"],
                ncd = Math.Round(nominal * (decimal)coupon["couponRate"] / 100 * (decimal)(date - start).TotalDays / year, 2),
            };
        });
    }
}
