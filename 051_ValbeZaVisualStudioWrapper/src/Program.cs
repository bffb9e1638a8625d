/*
 * Starts the Visual Studio wrapper and keeps a message loop running on the main thread for it. Any
 * exception thrown while starting is turned into one line of text, copied to the clipboard and
 * shown in an error box.
 */
using ValbeZa.Helper.Clipboard;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace ValbeZa.VisualStudioWrapper
{
    static class Program
    {
        private static VisualStudioWrapper VSWrapper;

        /// <summary>
        /// Used to syncronize Control Invokes from the Process Exit Event Handler to the Forms Thread
        /// </summary>
        public static ISynchronizeInvoke Syncronizator;

        [STAThread]
        static internal void Main(string[] args)
        {
            try
            {
                Run(args);
            }
            catch (Exception ex)
            {
                ShowErrMsgBox(GetExceptionText(ex));
            }
        }

        private static void Run(string[] args)
        {
            // Created on the thread that later runs Application.Run, so invokes made through
            // Syncronizator from other threads run on this thread.
            Syncronizator = new Control();
            ((Control)Syncronizator).CreateControl();

            // Start Vis Stuido Process
            VSWrapper = new VisualStudioWrapper();
            VSWrapper.Start(args);

            // Run some Wind'o'message pumpin
            Application.Run();
        }

        /// <summary>
        /// Produces one line, for example "time -&gt; IOException -&gt; outer msg; inner msg;
        /// -&gt; frame; frame". The type name and stack trace come only from the outermost
        /// exception.
        /// </summary>
        public static String GetExceptionText(Exception ex)
        {
            StringBuilder exTxt = new StringBuilder(DateTime.Now.ToString(CultureInfo.InvariantCulture));
            exTxt.Append(" -> ");
            exTxt.Append(ex.GetType().Name);
            exTxt.Append(" -> ");

            for (Exception inner = ex; inner != null; inner = inner.InnerException)
            {
                exTxt.Append(inner.Message);
                exTxt.Append("; ");
            }

            exTxt.Append(" -> ");
            exTxt.Append(ex.StackTrace.Replace(Environment.NewLine, "; "));

            return exTxt.ToString();
        }

        public static void ShowErrMsgBox(string errMsg)
        {
            // Uses the Visual Studio main window as the owner when the process exists; otherwise
            // the box has no owner.
            Win32Window win32ParentWindow = VSWrapper.VSProcess == null ? null : new Win32Window
            {
                Handle = VSWrapper.VSProcess.MainWindowHandle
            };

            // Copy error text to the Clipboard
            ClipboardHelper.SetText(errMsg);

            MessageBox.Show(win32ParentWindow, errMsg, "ValbeZa", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Wraps a raw window handle so it can be passed as a MessageBox owner.
        /// </summary>
        class Win32Window : IWin32Window
        {
            public IntPtr Handle { get; set; }
        }

    }
}
