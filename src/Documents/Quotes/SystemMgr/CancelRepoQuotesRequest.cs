/*
 * Empty body that CancelRepoQuotesAsync posts to the repo quote cancellation endpoint.
 */
namespace SELLATIX.ClientAPI.Documents.Quotes.SystemMgr
{
    internal sealed class CancelRepoQuotesRequest { }
}
