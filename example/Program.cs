// The library's example: signs in, prints the connection states, makes a few calls and one feed
// subscription, and prints what comes back.
// Usage: dotnet run --project example -- <endpoint> <login> <password>
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Parties;

// Each of the three positional arguments falls back to a local default when it is missing, so a
// run with no arguments targets a server on this machine.
var endpoint = args.Length > 0 ? args[0] : "http://127.0.0.1:5000";
var login = args.Length > 1 ? args[1] : "trader1";
var password = args.Length > 2 ? args[2] : "trader1-pass";

using var connection = new SellatixConnection(new SellatixConnectionSettings
{
    Endpoint = endpoint,
    Credential = SellatixCredential.Plain(login, password),
});
// Attached before ConnectAsync, so the state changes raised while connecting are printed as well.
connection.AuthStateChanged += (_, e) => Console.WriteLine($"Auth: {e.OldState} -> {e.NewState}");
connection.FeedConnectionStateChanged += (_, e) => Console.WriteLine($"Feed: {e.OldState} -> {e.NewState}");

await connection.ConnectAsync();

// Looked up by the login given at start; its PartyId is used for the party lookup below.
var me = (await connection.Accounts.GetCurrentAsync(login)).Account;
Console.WriteLine($"Signed in as {me.Login} ({me.FirstName} {me.LastName}) of party {me.PartyId}");

var party = await connection.Parties.GetAsync(me.PartyId);
Console.WriteLine($"Party {party.Id}: {party.FullName}");

foreach (var found in (await connection.Parties.SearchAsync("invest", PartySearchScope.Name)).Parties)
    Console.WriteLine($"Found party {found.Id}: {found.ShortName}");

var printer = new Printer();
// The wait ends at the feed's end of stream, or throws TimeoutException after ten seconds. Leaving
// the using block disposes the subscription in either case.
using (await connection.Parties.SubscribeAsync(printer, filter: new FilterParameters { AllParties = true }))
    await printer.Done.Task.WaitAsync(TimeSpan.FromSeconds(10));

/// <summary>Prints each row of the parties feed.</summary>
sealed class Printer : ISubscriptionListener<PartyContract>
{
    /// <summary>
    /// Completed by EndOfStream. TrySetResult lets a second end of stream, such as one after a
    /// reset, pass without throwing.
    /// </summary>
    public TaskCompletionSource Done { get; } = new();
    public void Add(string ticker, string id, PartyContract row) => Console.WriteLine($"Feed add {id}: {row.ShortName}");
    public void Update(string ticker, string id, PartyContract row) => Console.WriteLine($"Feed update {id}: {row.ShortName}");
    public void Remove(string ticker, string id) => Console.WriteLine($"Feed remove {id}");
    public void EndOfStream(string ticker) { Console.WriteLine("Feed end of stream"); Done.TrySetResult(); }
    public void Reset(string ticker) => Console.WriteLine("Feed reset");
}
