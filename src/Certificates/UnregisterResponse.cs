/*
 * Adds nothing to Response, so the outcome of unregistering is held only in the base type's
 * members.
 */
using System.Diagnostics;
using SELLATIX.ClientAPI.Internal;


namespace SELLATIX.ClientAPI.Certificates
{
    [DebuggerStepThrough]
    public sealed class UnregisterResponse : Response
    {
        public UnregisterResponse()
        {
        }
    }
}
