using System.Diagnostics;
using ValbeZa.Plugins;

namespace ValmeTor.Base
{
    /// <summary>
    /// Link to an external escort that steers the ValmeTor orders, and its log.
    /// </summary>
    public class PAWrapper
    {
        /// <summary>
        /// True while an external escort is attached; the order wrappers only replace orders then.
        /// </summary>
        public static bool ExternalEscortActive { get; set; }

        public void LogIt(IInstrument instrument, string source, string method, string status, string text)
        {
            Trace.WriteLine($"{source} {instrument?.Name} {method} {status} {text}");
        }
    }

    public static class Const
    {
        public const string EXTERNAL_VALMETOR = "EXTERNAL_VALMETOR";
    }
}
