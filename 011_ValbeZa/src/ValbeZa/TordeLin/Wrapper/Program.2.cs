/*
 * Starts a formless WinForms host. Native libraries are resolved and unhandled exceptions are
 * hooked first. A control created on the main STA thread is then published as the synchronizer,
 * the wrapper is started with the command-line arguments, and a message loop runs with no main
 * form. Startup failures and unhandled exceptions are shown in an error message box.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValbeZa.TordeLin.FeedLauncher")]

namespace ValbeZa.TordeLin.Wrapper
{
    internal static class Program
    {
        public static ISynchronizeInvoke Syncronizator;
        public static TordeLinWrapper Wrapper;

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                var resolver = new NativeLibrariesResolver();
                resolver.Init();

                AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
                Run(args);
            }
            catch (Exception ex)
            {
                ShowErrMsgBox(GetExceptionText(ex));
            }
        }

        private static void Run(string[] args)
        {
            // Created before the wrapper starts, on the thread that then runs the message loop, so
            // calls marshalled through Syncronizator execute on this thread.
            var control = new Control();
            Syncronizator = control;
            control.CreateControl();

            Wrapper = new TordeLinWrapper();
            Wrapper.Start(args);
            Application.Run();
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            var ex = args.ExceptionObject as Exception;
            ShowErrMsgBox(ex != null
                ? GetExceptionText(ex)
                : string.Format("Fatal error: {0}", args.ExceptionObject));
        }

        public static string GetExceptionText(Exception ex)
        {
            var sb = new StringBuilder(DateTime.Now.ToString(CultureInfo.InvariantCulture));
            sb.Append(" -> ");
            sb.Append(ex.GetType().Name);
            sb.Append(" -> ");

            // Messages from the whole inner-exception chain are joined, but only the outermost
            // exception's type name and stack trace are included.
            for (var e = ex; e != null; e = e.InnerException)
            {
                sb.Append(e.Message);
                sb.Append("; ");
            }

            sb.Append(" -> ");
            // Newlines become "; " so the stack trace stays on one line.
            sb.Append(ex.StackTrace.Replace(Environment.NewLine, "; "));

            return sb.ToString();
        }

        public static void ShowErrMsgBox(string errMsg)
        {
            MessageBox.Show(errMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
