using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.Documents.Matching.Common
{
    /// <summary>
    /// One mark of a document (BaseDocumentContract.Marks).
    /// </summary>
    [PublicAPI]
    public class DocumentItem
    {
    }
}
