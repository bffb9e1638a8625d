using System;
using System.Threading;
using System.Windows.Forms;

namespace ValbeZa.Helper.Clipboard
{
    /// <summary>
    /// Puts text on the clipboard from any thread.
    /// </summary>
    public static class ClipboardHelper
    {
        /// <summary>
        /// The clipboard needs an STA thread; from any other thread the text is set on a new STA
        /// thread. With ignoreErrors a failure (no clipboard, locked by another process) is
        /// swallowed, otherwise it is thrown.
        /// </summary>
        public static void SetText(string text, bool ignoreErrors = true)
        {
            Exception error = null;

            void Set()
            {
                try
                {
                    System.Windows.Forms.Clipboard.SetText(string.IsNullOrEmpty(text) ? " " : text);
                }
                catch (Exception e)
                {
                    error = e;
                }
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                Set();
            }
            else
            {
                var thread = new Thread(Set);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }

            if (error != null && !ignoreErrors)
                throw error;
        }
    }
}
