/*
 * Checks chat delivery between two traders. trader2 watches its conversation with account 1, both
 * traders watch their conversation lists, and one message from trader1 is followed until trader2
 * reads it.
 */
using SELLATIX.ClientAPI.Chat;
using Xunit;

namespace ClientAPI.Tests;

public sealed class ChatTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task A_message_reaches_the_conversation_and_both_chat_lists_until_read()
    {
        var anna = await server.ConnectAsync("trader1");
        var boris = await server.ConnectAsync("trader2");
        var conversation = new Rows<ChatMessageContract>();
        var annaList = new Rows<ConversationListContract>();
        var borisList = new Rows<ConversationListContract>();
        await boris.Chat.SubscribeToConversationAsync(conversation, new СonversationFilterParameters { AccountId = 1 });
        await anna.Chat.SubscribeToConversationListAsync(annaList);
        await boris.Chat.SubscribeToConversationListAsync(borisList);
        await Task.WhenAll(conversation.EndOfStreamAsync(), annaList.EndOfStreamAsync(), borisList.EndOfStreamAsync());

        await anna.Chat.SendAsync(2, "Hello, Boris");
        await conversation.WaitAsync(r => r.Current.Values.Any(m => m.Text == "Hello, Boris" && m.Sender.Login == "trader1" && !m.IsRead));
        // Each list is keyed by the partner's account id. A message counts as unread only on the
        // recipient's side, so trader1 sees 0 and trader2 sees 1.
        await annaList.WaitAsync(r => r.Current.TryGetValue("2", out var chat) && chat.LastMessage.Text == "Hello, Boris" && chat.Unread == 0);
        await borisList.WaitAsync(r => r.Current.TryGetValue("1", out var chat) && chat.Partner.Login == "trader1" && chat.Unread == 1);

        // MarkAsReadAsync takes the partner's id. It clears both the unread count on the list and
        // the IsRead flag on the message.
        await boris.Chat.MarkAsReadAsync(1);
        await borisList.WaitAsync(r => r.Current["1"].Unread == 0);
        await conversation.WaitAsync(r => r.Current.Values.Single().IsRead);
    }
}
