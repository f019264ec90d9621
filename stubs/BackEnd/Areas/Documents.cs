// Stand-in of the back end server, for running the client library here: the trade documents and the
// document collections (one store of documents with their revisions behind every document service),
// their feeds, generic and market trades and final trade files. Not the real server.
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Documents
{
    /// <summary>
    /// One document service: its base URL, the kind (store name, and feed name where it has a feed), the keys
    /// a valid document has, the kinds its copies and amendments make, the key by which an amendment or
    /// report names its source ("target" unless named), and a trade's stage.
    /// </summary>
    private sealed record Kind(string Url, string Name, string Required, bool Feed = false, string CopyTo = null,
        string AmendTo = null, string Link = "target", string Stage = null);

    private static readonly Kind[] Kinds =
    [
        new("/api/frontTrade/", "frontTrades", "instrument party1 party2", CopyTo: "quotes", Stage: "front"),
        new("/api/middleTrade/", "middleTrades", "instrument party1 party2", CopyTo: "quotes", Stage: "middle1"),
        new("/api/backTrade/", "backTrades", "instrument party1 party2", CopyTo: "quotes", Stage: "back"),
        new("/api/crossTrade/", "crossTrades", "instrument party partyClient1Code partyClient2Code", CopyTo: "quotes", Stage: "cross"),
        new("/api/finalTrade/", "finalTrades", "instrument party1 party2", CopyTo: "quotes", AmendTo: "tradeAmendments", Stage: "final"),
        new("/api/quote/", "quotes", "instrument"),
        new("/api/quoteReply/", "quoteReplies", "quote"),
        new("/api/tradeAmendment/", "tradeAmendments", "finalTradeId", Feed: true, Link: "finalTradeId"),
        new("/api/tradeTerminationReport/", "tradeTerminationReports", "finalTradeId", Feed: true, Link: "finalTradeId"),
        new("/api/tradeExecutionReport/", "tradeExecutionReports", "finalTradeId", Feed: true, Link: "finalTradeId"),
        new("/api/masterAgreement/draft/", "masterAgreementDrafts", "party1Id party2Id", Feed: true, Link: "target"),
        new("/api/masterAgreement/registered/", "masterAgreementRegistry", "party1Id party2Id", Feed: true, CopyTo: "masterAgreementDrafts", AmendTo: "masterAgreementDrafts"),
        new("/api/template/draft/", "templateDrafts", "name", Feed: true, Link: "target"),
        new("/api/template/registered/", "templateRegistry", "name", Feed: true, CopyTo: "templateDrafts", AmendTo: "templateDrafts"),
        new("/api/rfq/", "rfq", "instrument", Feed: true),
    ];

    /// <summary>What may be done next in each state: an operation named here is refused where the latest revision does not offer it.</summary>
    private static readonly Dictionary<string, string> Next = new()
    {
        ["CREATED"] = "lock update validate send delete copy apply_template cancel_amend cancel_termination",
        ["UPDATED"] = "update validate send delete unlock cancel_amend cancel_termination",
        ["SENT"] = "sign cancel reply",
        ["SIGNED"] = "vise cancel",
        ["VISED"] = "accept cancel",
        ["ACCEPTED"] = "copy match start_amend restart_amend start_termination cancel",
        ["MATCHED"] = "start_amend restart_amend start_termination cancel",
        ["TEMPLATE_APPLIED"] = "update validate send delete",
        ["CANCELLED"] = "delete",
        ["DELETED"] = "restore destroy",
        ["RESTORED"] = "update send reply delete",
        ["REPLIED"] = "cancel destroy",
        ["AMEND_RESTARTED"] = "update send cancel_amend",
        ["AMEND_CANCELLED"] = "delete",
        ["TERMINATION_CANCELLED"] = "delete",
    };

    /// <summary>Keys every document has that are not its content.</summary>
    private static readonly string[] Own = ["id", "rev", "state", "marks", "isValid"];

    /// <summary>A filter's value, or each value of its list, lets through the rows that have it (without case); none lets all through.</summary>
    private static bool In(JToken filter, params JToken[] values) => filter is null or { Type: JTokenType.Null }
        || values.SelectMany(Each).Any(v => Each(filter).Any(f => string.Equals((string)f, (string)v, StringComparison.OrdinalIgnoreCase)));

    private static IEnumerable<JToken> Each(JToken value) => value as JArray ?? (IEnumerable<JToken>)[value];

    /// <summary>A date range lets through the rows dated within it, as times; an end not set is open.</summary>
    private static bool Within(JToken range, JToken date)
    {
        static DateTimeOffset? Time(JToken t) => t?.Type is JTokenType.String or JTokenType.Date ? (DateTimeOffset)t : null;
        var (from, to, at) = (Time(range?["from"]), Time(range?["to"]), Time(date));
        return (from == null || at >= from) && (to == null || at <= to);
    }

    public static void Map(Backend b)
    {
        var store = b["documents"];
        var (instruments, classes, accounts) = (b["instruments"], b["instrumentClasses"], b["accounts"]);
        var kinds = Kinds.ToDictionary(k => k.Name);
        var files = new Dictionary<string, string>();
        var next = 0;

        JArray Revisions(JObject row) => (JArray)row["revisions"];
        JObject Latest(JObject row) => (JObject)Revisions(row).Last;
        IEnumerable<JObject> Of(string kind, Func<JObject, bool> where = null)
            => store.All.Where(r => (string)r["kind"] == kind && (where == null || where(r))).Select(Latest);
        JObject Row(string kind, JToken id)
            => store.Find(id) is { } row && (string)row["kind"] == kind ? row : throw ApiError.NotFound("document " + id);
        // The document named at the revision named; a revision other than the latest is refused.
        JObject Current(Call c, string kind, string idKey = "id", string revKey = "rev")
        {
            var row = kind == null ? store.Get(c[idKey], "document") : Row(kind, c[idKey]);
            if ((int?)c[revKey] != (int)Latest(row)["rev"])
                throw new ApiError("E_STALE_REVISION", $"Revision {c[revKey]} of document {c[idKey]} is not the latest",
                    $"Ревизия {c[revKey]} документа {c[idKey]} не последняя");
            return row;
        }
        JObject Content(JObject doc, bool newDocument = false)
        {
            var copy = (JObject)doc.DeepClone();
            foreach (var key in newDocument ? Own : Own[..3])
                copy.Remove(key);
            return copy;
        }
        JObject Errors(string kind, JObject doc)
        {
            var fields = new JArray(kinds[kind].Required.Split(' ').Where(k => doc[k]?.ToString() is null or "").Select(k => new JObject
            {
                ["field"] = k, ["error"] = "E_REQUIRED", ["message"] = new JObject { ["en"] = k + " is required", ["ru"] = "Не заполнено: " + k },
            }));
            return Backend.ErrorSet(fields);
        }
        // Stores the document as the row's next revision, in the state named; the lock stays as it was.
        JObject Store(Call c, JObject row, JObject doc, string state)
        {
            var last = Revisions(row).LastOrDefault();
            doc["id"] = row["id"];
            doc["rev"] = last == null ? 1 : (int)last["rev"] + 1;
            doc["isValid"] = !(bool)Errors((string)row["kind"], doc)["hasAny"];
            doc["state"] = new JObject
            {
                ["id"] = state, ["isLocked"] = last?["state"]["isLocked"] ?? false, ["lockOwnerId"] = last?["state"]["lockOwnerId"],
                ["actions"] = new JArray(Next[state].Split(' ')), ["changeDate"] = Backend.Timestamp(DateTime.UtcNow), ["changedBy"] = c.UserId,
            };
            Revisions(row).Add(doc);
            CountReplies((string)row["kind"] == "quotes" ? doc["quoteRequestId"] : doc["id"]);
            return doc;
        }
        // A request for quote counts the quotes that name it, each time it or one of them is stored or destroyed.
        void CountReplies(JToken request)
        {
            if (store.Find(request) is { } row && (string)row["kind"] == "rfq")
                Latest(row)["repliesCount"] = Of("quotes").Count(d => (string)d["quoteRequestId"] == (string)request);
        }
        JObject Create(Call c, string kind, JObject doc)
            => Store(c, store.Put(new JObject { ["id"] = "D" + ++next, ["kind"] = kind, ["owner"] = c.Login, ["revisions"] = new JArray() }), doc, "CREATED");
        // A document of the kind given made from the source's content, naming the source by the kind's link key.
        JObject Derived(string kind, JObject source)
        {
            var doc = Content(source, newDocument: true);
            (doc[kinds[kind].Link], doc["amendment"]) = (source["id"], true);
            return doc;
        }
        // One matcher for the document, quote and trade feeds: each key the subscriber set narrows the rows by the
        // row's value of the same meaning (else the document's, where a row is made from a document): lists by
        // membership, flags by equality, an instrument filter by code, class and sector, a date range by the
        // trade date, else the state's change date. whoSign MY_PARTY: awaiting my party's signature on a document
        // the other party changed last; CONTER_PARTY: the reverse.
        bool Matches(FeedQuery q, JObject row, JObject doc = null)
        {
            JToken Value(string key) => row[key] ?? doc?[key];
            bool Is(string flag, string key) => q[flag] == null || (bool)q[flag] == ((bool?)Value(key) ?? false);
            bool Instrument(JToken filter) => filter == null || Each(Value("instrument") ?? Value("instruments")).Any(code =>
            {
                var classId = instruments.Find(code)?["classId"];
                return In(filter["byCode"], code) && In(filter["byClass"], classId) && In(filter["bySector"], classId == null ? null : classes.Find(classId)?["marketSectorId"]);
            });
            var state = (doc ?? row)["state"] as JObject;
            var signs = (string)q["whoSign"] is not { } who || state?["actions"]?.Any(a => (string)a == "sign") == true
                && ((string)accounts.Find(state["changedBy"])?["party"] == (string)b.Account(q.Login)?["party"]) == (who == "CONTER_PARTY");
            return signs && In(q["tradeId"], Value("finalTradeId")) && In(q["states"], row["state"] is JObject s ? s["id"] : row["state"])
                && Instrument(q["instruments"]) && In(q["parties"], Value("party"), Value("party1"), Value("party2"), Value("party1Id"), Value("party2Id"))
                && In(q["recipients"], Value("recipients")) && In(q["productTypes"], Value("productType")) && In(q["masterAgreements"], Value("masterAgreement"))
                && In(q["originStages"], Value("originStage")) && In(q["productIds"], Value("instrument")) && In(q["direction"], Value("direction"))
                && In(q["priceCurrencies"], Value("priceCurrency")) && In(q["nominalCurrencies"], Value("nominalCurrency"))
                && Is("indicative", "isIndicative") && Is("isInformationQuote", "isInformationQuote") && Is("targeted", "isTargeted") && Is("amendments", "amendment")
                && Within(q["date"], new[] { Value("tradeDate"), Value("date"), state?["changeDate"], row["changeDate"] }.FirstOrDefault(d => d?.Type is JTokenType.String or JTokenType.Date));
        }
        // On the quote and trade feeds, a ticker that is a known instrument's code lists only that instrument's rows.
        bool Named(FeedQuery q, JObject row) => instruments.Find(q.Ticker) == null || (string)row["instrument"] == q.Ticker;
        JObject SetLock(Call c, string kind, bool locked)
        {
            var state = Latest(Current(c, kind))["state"];
            if ((bool)state["isLocked"] && (int?)state["lockOwnerId"] != c.UserId)
                throw new ApiError("E_LOCKED", "The document is locked by another user", "Документ заблокирован другим пользователем");
            (state["isLocked"], state["lockOwnerId"]) = (locked, locked ? c.UserId : null);
            return (JObject)state.Parent.Parent;
        }

        foreach (var kind in Kinds)
        {
            var name = kind.Name;
            // An operation the state table names (in snake case) is served only where the document's latest revision offers it.
            void Post(string operation, Func<Call, object> handler)
            {
                var action = Regex.Replace(operation, "[A-Z]", m => "_" + m.Value.ToLowerInvariant());
                var inTable = Next.Values.Any(v => v.Split(' ').Contains(action));
                b.Post(kind.Url + operation, c =>
                {
                    var state = inTable ? Latest(Row(name, c["id"]))["state"] : null;
                    if (state?["actions"].Any(a => (string)a == action) == false)
                        throw new ApiError("E_NOT_ALLOWED", $"Document {c["id"]} in state {state["id"]} does not allow {action}",
                            $"Документ {c["id"]} в состоянии {state["id"]} не допускает операцию {action}");
                    return handler(c);
                });
            }
            Post("create", c =>
            {
                var doc = Create(c, name, (JObject)c["document"]);
                return new { document = doc, errors = Errors(name, doc) };
            });
            Post("get", c =>
            {
                var row = Row(name, c["id"]);
                var rev = (c["rev"]?.Type == JTokenType.Integer ? Revisions(row).FirstOrDefault(r => (int)r["rev"] == (int)c["rev"]) : Latest(row))
                    ?? throw ApiError.NotFound($"revision {c["rev"]} of document {c["id"]}");
                // The content only where the request asks for it, as for market trades.
                return new { document = (string)c["includeContent"] is null or "NONE" ? new JObject(rev.Children<JProperty>().Where(p => p.Name != "content")) : rev };
            });
            Post("lock", c => new { document = SetLock(c, name, true) });
            Post("unlock", c => new { document = SetLock(c, name, false) });
            Post("update", c =>
            {
                var row = Current(c, name);
                if ((int?)Latest(row)["state"]["lockOwnerId"] != c.UserId)
                    throw new ApiError("E_NOT_LOCKED", "Lock the document before updating it", "Заблокируйте документ перед изменением");
                var doc = Store(c, row, (JObject)c["document"], "UPDATED");
                return new { document = doc, errors = Errors(name, doc) };
            });
            Post("validate", c =>
            {
                Current(c, name);
                var (doc, errors) = ((JObject)c["document"], Errors(name, (JObject)c["document"]));
                doc["isValid"] = !(bool)errors["hasAny"];
                return new { document = doc, errors };
            });
            foreach (var (operation, state) in new[] { ("send", "SENT"), ("sign", "SIGNED"), ("vise", "VISED"), ("accept", "ACCEPTED"), ("cancel", "CANCELLED"),
                ("delete", "DELETED"), ("restore", "RESTORED"), ("reply", "REPLIED"), ("cancelAmend", "AMEND_CANCELLED"), ("cancelTermination", "TERMINATION_CANCELLED") })
                Post(operation, c =>
                {
                    var row = Current(c, name);
                    return new { document = Store(c, row, Content(Latest(row)), state) };
                });
            Post("destroy", c =>
            {
                var row = Current(c, name);
                store.Remove(row["id"]);
                CountReplies(Latest(row)["quoteRequestId"]);
                return null;
            });
            Post("getHistory", c => new { revisions = new JObject(Revisions(Row(name, c["id"])).Select(r => new JProperty((string)r["rev"], r["state"]))) });
            Post("compareRevisions", c =>
            {
                var revisions = Revisions(Row(name, c["id"]));
                JToken Rev(string key) => revisions.FirstOrDefault(r => (int)r["rev"] == (int)c[key]) ?? throw ApiError.NotFound($"revision {c[key]} of document {c["id"]}");
                return new { revision1 = Rev("rev1"), revision2 = Rev("rev2") };
            });
            Post("copy", c =>
            {
                var source = Latest(Current(c, name));
                return new { document = source, copy = Create(c, kind.CopyTo ?? name, Content(source, newDocument: true)) };
            });
            Post("startAmend", c =>
            {
                var source = Latest(Current(c, name));
                return new { document = source, amendment = Create(c, kind.AmendTo ?? name, Derived(kind.AmendTo ?? name, source)) };
            });
            Post("startTermination", c =>
            {
                var source = Latest(Current(c, name));
                return new { document = source, termination = Create(c, "tradeTerminationReports", Derived("tradeTerminationReports", source)) };
            });
            // Starts the document's open amendment again from the document as it now is.
            Post("restartAmend", c =>
            {
                var source = Latest(Current(c, name));
                var to = kind.AmendTo ?? name;
                var amendment = store.All.LastOrDefault(r => (string)r["kind"] == to && (string)Latest(r)[kinds[to].Link] == (string)source["id"]
                    && (string)Latest(r)["state"]["id"] != "AMEND_CANCELLED") ?? throw ApiError.NotFound("amendment of document " + source["id"]);
                return new { document = source, amendment = Store(c, amendment, Derived(to, source), "AMEND_RESTARTED") };
            });
            // Pairs the document with the incoming one: each gets a new revision marked with the other.
            Post("match", c =>
            {
                var (row, incoming) = (Current(c, name), Current(c, null, "incomingId", "incomingRev"));
                JObject Mark(JObject r, JObject other)
                {
                    var doc = Content(Latest(r));
                    doc["marks"] = new JArray(((doc["marks"] as JArray) ?? []).Append(new JObject { ["id"] = other["id"], ["kind"] = other["kind"] }));
                    return Store(c, r, doc, "MATCHED");
                }
                return new { document = Mark(row, incoming), incoming = Mark(incoming, row) };
            });
            Post("applyTemplate", c =>
            {
                var row = Current(c, name);
                var doc = Content(Latest(row));
                foreach (var key in Content(Latest(Row("templateRegistry", c["templateId"])), newDocument: true).Properties().Where(p => p.Value.Type != JTokenType.Null))
                    doc[key.Name] = key.Value;
                doc["templateId"] = c["templateId"];
                return new { document = Store(c, row, doc, "TEMPLATE_APPLIED") };
            });
            if (kind.Feed)
                b.Feeds.Bind(name, q => Of(name).Where(d => Matches(q, d)));
        }

        b.Feeds.Bind("ownQuotes", q => Of("quotes", r => (string)r["owner"] == q.Login).Where(d => Named(q, d) && Matches(q, d)));
        // Public quotes are the quotes not targeted; excludeOwn leaves out the subscriber's own.
        b.Feeds.Bind("publicQuotes", q => Of("quotes", r => q["excludeOwn"]?.Value<bool>() != true || (string)r["owner"] != q.Login)
            .Where(d => (bool?)d["isTargeted"] != true && Named(q, d) && Matches(q, d)));
        b.Feeds.Bind("replyQuotes", q => Of("quotes").Where(d => d["quoteRequestId"]?.ToString() is { Length: > 0 } request
            && (q["requestId"] == null || request == (string)q["requestId"]) && Named(q, d)));
        // One generic trade for each "trade" key (or each trade without one), naming its document at each stage,
        // its latest document as the active one, and the state of the latest amendment, termination and execution
        // report of its final trade. Its state: Rejected where the latest document is cancelled or deleted,
        // ExecutionReport where a termination or execution report is signed or accepted, Execution where the final
        // trade is accepted or matched, Negotiation while a document is sent, signed, vised or replied, else Processing.
        // Stages compare without case; archive lists only the closed trades, and no archive the others.
        b.Feeds.Bind("genericTrades", q => store.All.Where(r => kinds[(string)r["kind"]].Stage != null)
            .GroupBy(r => (string)Latest(r)["trade"] ?? "T" + r["id"])
            .Select(g =>
            {
                var last = Latest(g.Last());
                var final = g.Where(r => (string)r["kind"] == "finalTrades").Select(Latest).LastOrDefault();
                string StateOf(JObject doc) => (string)doc?["state"]["id"];
                string Report(string kind) => final == null ? null : StateOf(Of(kind).LastOrDefault(d => (string)d["finalTradeId"] == (string)final["id"]));
                var (amendment, termination, execution) = (Report("tradeAmendments"), Report("tradeTerminationReports"), Report("tradeExecutionReports"));
                var state = StateOf(last) is "CANCELLED" or "DELETED" ? "Rejected"
                    : termination is "SIGNED" or "ACCEPTED" || execution is "SIGNED" or "ACCEPTED" ? "ExecutionReport"
                    : StateOf(final) is "ACCEPTED" or "MATCHED" ? "Execution"
                    : g.Any(r => StateOf(Latest(r)) is "SENT" or "SIGNED" or "VISED" or "REPLIED") ? "Negotiation" : "Processing";
                var trade = new JObject
                {
                    ["id"] = g.Key, ["originStage"] = kinds[(string)g.First()["kind"]].Stage, ["instrument"] = last["instrument"],
                    ["party1"] = last["party1"] ?? last["party"], ["party2"] = last["party2"], ["tradeDate"] = last["tradeDate"], ["isValid"] = last["isValid"],
                    ["state"] = state, ["actions"] = last["state"]["actions"], ["isLocked"] = last["state"]["isLocked"], ["changeDate"] = last["state"]["changeDate"],
                    ["activeId"] = last["id"], ["activeRevision"] = last["rev"],
                    ["amendmentState"] = amendment, ["terminationState"] = termination, ["executionState"] = execution,
                };
                foreach (var row in g)
                    trade[kinds[(string)row["kind"]].Stage switch { "middle1" => "middleTrade1Id", var stage => stage + "TradeId" }] = row["id"];
                return In(q["stages"], g.Select(r => (JToken)kinds[(string)r["kind"]].Stage).ToArray()) && ((bool?)q["archive"] ?? false) == (state is "Rejected" or "ExecutionReport")
                    && Named(q, trade) && Matches(q, trade, last) ? trade : null;
            }).Where(t => t != null));

        // Market trades are seeded; lists and a get without content inclusion leave their content out.
        var market = b["marketTrades"];
        JObject MarketTrade(JObject trade, bool content) => content ? trade : new JObject(trade.Properties().Where(p => p.Name != "content")) { ["content"] = "" };
        b.Feeds.Bind("marketTrades", q => market.All.Where(t => Named(q, t) && Matches(q, t)).Select(t => MarketTrade(t, false)));
        b.Post("/api/marketTrade/get", c => new
        {
            trade = MarketTrade(market.Get(c["id"], "market trade"), (string)c["includeContent"] is { } include && include != "NONE"),
        });
        b.Post("/api/marketTrade/createQuote", c =>
        {
            var trade = market.Get(c["id"], "market trade");
            var quote = new JObject(trade.Properties().Where(p => p.Name is "instrument" or "price" or "standardPrice" or "quantity" or "priceCurrency"));
            quote["party"] = b.Account(c.Login)["party"];
            return new { quote = Create(c, "quotes", quote) };
        });

        // A final trade's file: a new guid for each link, answering the trade's content as it is when downloaded.
        b.Post("/api/finalTrade/getFileLink", c =>
        {
            var guid = Guid.NewGuid().ToString("D");
            files[guid] = (string)Row("finalTrades", c["id"])["id"];
            return new { id = guid, url = "/api/finalTradeFiles/get?guid=" + guid };
        });
        b.Get("/api/finalTradeFiles/get", c => new
        {
            bytes = Encoding.UTF8.GetBytes((string)Latest(Row("finalTrades", files.GetValueOrDefault((string)c["guid"] ?? "")))["content"] ?? ""),
        });
    }
}
