/*
 * Client entry point for chat: two live data feeds, one for the conversation list and one for a
 * single conversation's messages, plus two HTTP posts that mark a dialog read and send a message.
 * Both feeds are registered on the shared DataFeedConnection when the object is built, and later
 * subscriptions reuse those feed objects instead of registering again. The subscribe methods hand
 * the listener, ticker and filter to a feed and re-type the subscription it returns. The posts
 * return the client's task directly, with EmptyResponse as the expected reply.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Alerts;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;
using System.Threading.Tasks;
using System.Threading;

namespace SELLATIX.ClientAPI.Chat
{
    [PublicAPI]
    public sealed class ChatApi
    {
        readonly SellatixHttpClient http;

        /// <summary>
        /// Feed for the conversation list. It takes no real filter, hence EmptyFilterParameters.
        /// </summary>
        readonly Feed<ConversationListContract, EmptyFilterParameters> chatListFeed;
        readonly Feed<ChatMessageContract, СonversationFilterParameters> conversationFeed;

        internal ChatApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {
            this.http = http;

            // Each feed is registered once here under its string name and kept in a readonly field
            // for all later subscriptions.
            chatListFeed = dataFeedConnection.RegisterFeed<ConversationListContract, EmptyFilterParameters>("chatList");
            conversationFeed = dataFeedConnection.RegisterFeed<ChatMessageContract, СonversationFilterParameters>("conversation");
        }

	    /// <summary>
	    /// Подписка на список чатов
	    /// </summary>
	    /// <param name="listener">Обработчик</param>
	    /// <param name="ticker">Тикер</param>
	    [PublicAPI]
        public Task<ISubscription<ConversationListContract>> SubscribeToConversationListAsync(ISubscriptionListener<ConversationListContract> listener, string ticker = null)
        {
            // The list feed always receives EmptyFilterParameters.Default as its filter. Then,
            // with the identity lambda, only re-types the result from the two-parameter
            // subscription interface to ISubscription<ConversationListContract>.
            return chatListFeed.SubscribeAsync(listener, ticker, EmptyFilterParameters.Default)
                               .Then<ISubscription<ConversationListContract, EmptyFilterParameters>, ISubscription<ConversationListContract>>(subscription => subscription);
        }

	    /// <summary>
	    /// Подписка на сообщения указанного чата
	    /// </summary>
	    /// <param name="listener">Обработчик</param>
		/// <param name="filter">Фильтр</param>
	    /// <param name="ticker">Тикер</param>
	    [PublicAPI]
        public Task<ISubscription<ChatMessageContract>> SubscribeToConversationAsync(ISubscriptionListener<ChatMessageContract> listener, СonversationFilterParameters filter = null, string ticker = null)
        {
            // Unlike the list subscription, this one passes the filter as given, so a null filter
            // reaches the feed unchanged. The result is re-typed the same way.
            return conversationFeed.SubscribeAsync(listener, ticker, filter)
                               .Then<ISubscription<ChatMessageContract, СonversationFilterParameters>, ISubscription<ChatMessageContract>>(subscription => subscription);
        }

        /// <summary>
        /// Отметить диалог как прочитанный
        /// </summary>
        /// <param name="accountId">Id собеседника диалог которого</param>
        [PublicAPI]
        public Task MarkAsReadAsync(int accountId, CancellationToken cancellationToken = default)
        {
            // The returned Task carries no value. EmptyResponse only tells the client what reply
            // shape to expect.
            return http.PostAsync<MarkReadRequest, EmptyResponse>("/api/chat/markRead", new MarkReadRequest
            {
                AccountId = accountId
            }, cancellationToken);
        }

        /// <summary>
        /// Отправить сообщение
        /// </summary>
        /// <param name="accountId">Id получателя</param>
        /// <param name="text">Текст сообщения</param>
        [PublicAPI]
        public Task SendAsync(int accountId, string text, CancellationToken cancellationToken = default)
        {
            // accountId goes into ReceiverId, so the same kind of account id that MarkAsReadAsync
            // takes names the recipient here.
            return http.PostAsync<SendChatMessageRequest, EmptyResponse>("/api/chat/send", new SendChatMessageRequest
            {
                ReceiverId = accountId,
                Text = text
            }, cancellationToken);
        }
    }
}
