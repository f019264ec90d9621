/*
 * Adds nothing to Response; CancelLoanQuotesAsync returns the server reply as this type.
 */
namespace SELLATIX.ClientAPI.Documents.Quotes.SystemMgr
{
    internal sealed class CancelLoanQuotesResponse : Response { }
}
