/*
 * Starts the application by initializing the native library resolver, registering a process-wide
 * unhandled-exception handler and then passing the command-line arguments to Run. Any exception
 * thrown during startup or Run is converted to text and passed to WriteToLog.
 */
using System;
using System.Windows.Forms;
using TradingTechnologies.TTAPI;
using TradingTechnologies.TTAPI.Tradebook;

namespace ValbeZa
{
    internal static class Program
    {
        public static WrapperServer Server;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                NativeLibrariesResolver nativeLibrariesResolver = new NativeLibrariesResolver();
                // Just need to do this to init resolver.

                nativeLibrariesResolver.Init();
                // The handler catches exceptions raised on other threads, which the surrounding
                // try block cannot catch.
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
                Run(args);
            }
            catch (Exception ex)
            {
                // This catch only sees exceptions thrown on the main thread.
                WriteToLog(ExceptionToString(ex));
            }
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs eventArgs)
        {
        }

        private static void Run(string[] args)
        {
        }

        public static string ExceptionToString(Exception exception)
        {
            return null;
        }

        public static void WriteToLog(string message)
        {
        }
    }
}
