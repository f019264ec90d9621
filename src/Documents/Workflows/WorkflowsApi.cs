using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.Workflows
{
    /// <summary>
    /// Document workflows; this version of the library offers no call on them.
    /// </summary>
    [PublicAPI]
    public sealed class WorkflowsApi
    {
        internal WorkflowsApi(SellatixHttpClient http)
        {
        }
    }
}
