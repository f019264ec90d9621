/*
 * Empty body that CancelLoanQuotesAsync posts to the loan quote cancellation endpoint.
 */
namespace SELLATIX.ClientAPI.Documents.Quotes.SystemMgr
{
    internal sealed class CancelLoanQuotesRequest { }
}
