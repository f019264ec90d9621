/*
 * File type keys for logs. Each compressed key is its plain key with ".zip" appended.
 */
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.Logs
{
    [PublicAPI]
    public static class LogFileTypes
    {
        [PublicAPI]
        public const string Text = "text";

        [PublicAPI]
        public const string CompressedText = "text.zip";

        [PublicAPI]
        public const string Xml = "xml";

        [PublicAPI]
        public const string CompressedXml = "xml.zip";
    }
}
