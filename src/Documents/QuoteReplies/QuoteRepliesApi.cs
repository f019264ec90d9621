/*
 * Exposes quote replies through the generic document facade on the "/api/quoteReply/" path, with
 * no data feed.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.QuoteReplies
{
    [PublicAPI]
    public sealed class QuoteRepliesApi : DocumentApiFacade<QuoteReplyContract>
    {
        internal QuoteRepliesApi(SellatixHttpClient http)
            : base(http, "/api/quoteReply/")
        {
        }
    }
}
