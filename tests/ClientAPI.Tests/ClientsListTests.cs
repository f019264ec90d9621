/*
 * Follows one party client through create, update, soft delete and restore. At each step it checks
 * the returned contract, the list call and the live client feed against each other.
 */
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.ClientsList;
using Xunit;

namespace ClientAPI.Tests;

public sealed class ClientsListTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task Clients_are_created_updated_deleted_and_restored_in_list_and_feed()
    {
        var clients = (await server.ConnectAsync()).ClientList;
        var rows = new Rows<PartyClientContract>();
        await clients.SubscribeToConversationAsync(rows);
        await rows.EndOfStreamAsync();

        // Create reports success with an empty error set instead of throwing. The client's key in
        // the feed is its numeric id written as a string.
        var created = await clients.CreateAsync(new PartyClientContract { PartyId = "P2", Name = "Beta Invest", ClientCode = "C-17" });
        Assert.True(created.Success);
        Assert.False(created.Errors.HasAny);
        var client = created.PartyClient;
        await rows.WaitAsync(r => r.Current.ContainsKey(client.Id.ToString()));
        Assert.Equal("C-17", (await clients.GetAsync(client.Id)).PartyClient.ClientCode);

        client.Email = "desk@beta.example";
        Assert.Empty((await clients.UpdateAsync(client.Id, client)).Errors.FieldErrors);
        await rows.WaitAsync(r => r.Current[client.Id.ToString()].Email == "desk@beta.example");

        // Delete only clears Active. The client leaves the default list but still appears when
        // inactive clients are included, and restore keeps the email set earlier.
        Assert.False((await clients.DeleteAsync(client.Id)).PartyClient.Active);
        Assert.Empty((await clients.ListAsync()).ClientsList);
        Assert.Single((await clients.ListAsync(includeInactive: true)).ClientsList);
        Assert.True((await clients.RestoreAsync(client.Id)).PartyClient.Active);
        Assert.Equal("desk@beta.example", Assert.Single((await clients.ListAsync()).ClientsList).Email);

        var error = await Assert.ThrowsAsync<ApiErrorException>(() => clients.UpdateAsync(999, client));
        Assert.Equal("E_NOT_FOUND", error.Error.ErrorCode);
    }
}
