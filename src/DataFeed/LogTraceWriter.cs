using System.IO;
using System.Text;
using NLog;

namespace SELLATIX.ClientAPI.DataFeed
{
    /// <summary>
    /// Writes SignalR's trace lines to the NLog log.
    /// </summary>
    internal sealed class LogTraceWriter : TextWriter
    {
        private static readonly Logger Log = LogManager.GetLogger("SignalR");

        public override Encoding Encoding => Encoding.UTF8;

        public override void WriteLine(string value) => Log.Trace(value);

        public override void Write(string value) => Log.Trace(value);
    }
}
