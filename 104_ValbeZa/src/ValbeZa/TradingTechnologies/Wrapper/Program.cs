/*
 * Starts a Windows Forms process with no main window. It initializes native library resolution,
 * attaches a handler for unhandled exceptions, creates the TTClient from the command-line
 * arguments and then runs a message loop. Failures during startup, or unhandled anywhere later,
 * are turned into a one-line text and shown in an error message box.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValbeZa.TradingTechnologies.Launcher")]

namespace ValbeZa.TradingTechnologies.Wrapper
{
    static class Program
    {
        /// <summary>
        /// Set in Run and null until then.
        /// </summary>
        public static TTClient Wrapper;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                var wrapper = new NativeLibrariesResolver();
                // This runs before the handler is attached and before TTClient is built, so its
                // failures reach the catch below.
                wrapper.Init();

                AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;

                Run(args);
            }
            catch (Exception ex)
            {
                ShowErrMsgBox(GetExceptionText(ex));
            }            
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // ExceptionObject is typed as object, so a value that is not an Exception is shown
            // through its ToString.
            var msg = args.ExceptionObject is Exception
                ? GetExceptionText((Exception) args.ExceptionObject)
                : $"Fatal error: {args.ExceptionObject}";
            
            ShowErrMsgBox(msg);
        }

        private static void Run(string[] args)
        {
            Wrapper = new TTClient(args);
            // With no form, this loop continues until Application.Exit is called elsewhere.
            Application.Run();
        }

        public static string GetExceptionText(Exception ex)
        {
            var sb = new StringBuilder(DateTime.Now.ToString(CultureInfo.InvariantCulture));
            sb.Append(" -> ");
            sb.Append(ex.GetType().Name);
            sb.Append(" -> ");

            Exception innerException = ex;
            // Walks the inner-exception chain. For example, an outer exception "A" wrapping "B"
            // appends "A; B; ".
            while (innerException != null)
            {
                sb.Append(innerException.Message);
                sb.Append("; ");
                innerException = innerException.InnerException;
            }
            sb.Append(" -> ");
            // Stack frames are joined with "; " so the whole report stays on one line.
            sb.Append(ex.StackTrace.Replace(Environment.NewLine, "; "));

            return sb.ToString();
        }

        public static void ShowErrMsgBox(string errMsg)
        {
            MessageBox.Show(errMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
