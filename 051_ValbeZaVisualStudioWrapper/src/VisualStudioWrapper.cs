// Stand-in for the development environment that the wrapper hosts (a host program, which is not rebuilt): it starts
// the editor program named by the DevelopmentEnvironment setting (default xdg-open) on the solution or files given on
// the command line, and ends the wrapper when that program exits.
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.VisualStudioWrapper
{
    internal sealed class VisualStudioWrapper
    {
        /// <summary>
        /// The development environment's process; null until Start.
        /// </summary>
        public Process VSProcess { get; private set; }

        public void Start(string[] args)
        {
            var editor = ConfigurationManager.AppSettings["DevelopmentEnvironment"];
            var info = new ProcessStartInfo(string.IsNullOrEmpty(editor) ? "xdg-open" : editor,
                string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false };
            VSProcess = Process.Start(info);
            VSProcess.EnableRaisingEvents = true;
            VSProcess.Exited += (s, e) => Program.Syncronizator.BeginInvoke((Action)Application.Exit, null);
        }
    }
}
