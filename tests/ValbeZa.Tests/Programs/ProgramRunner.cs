using System;
using System.Diagnostics;
using System.IO;

namespace ValbeZa.Tests
{
    /// <summary>
    /// Starts one of the program exes copied beside the tests (under Mono through mono) and
    /// returns its exit code.
    /// </summary>
    internal static class ProgramRunner
    {
        /// <summary>
        /// A program still running after the timeout is ended and gives -1.
        /// </summary>
        public static int Run(string exe, string arguments, int timeoutMilliseconds = 120000)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            var onMono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(onMono ? "mono" : path, (onMono ? "\"" + path + "\" " : "") + arguments) { UseShellExecute = false };
            using (var process = Process.Start(info))
            {
                if (!process.WaitForExit(timeoutMilliseconds))
                {
                    process.Kill();
                    return -1;
                }
                return process.ExitCode;
            }
        }
    }
}
