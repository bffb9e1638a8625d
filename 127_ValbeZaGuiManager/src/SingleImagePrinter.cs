using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Prints bitmaps one page at a time; disposable because it owns a PrintDocument.
    /// </summary>
    internal sealed class SingleImagePrinter : IDisposable
    {
        private PrintDocument _printDocument;
        private Bitmap[] _bitmaps;
        /// <summary>
        /// Index into _bitmaps of the page to print next.
        /// </summary>
        private int _pageIndex;

        public DialogResult ShowPrintDialog()
        {
            // Always returns None, never OK or Cancel.
            return DialogResult.None;
        }

        public void Print(Bitmap bitmap)
        {
            // no-op
        }

        private void EndPrint()
        {
            // no-op
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // no-op
        }

        public void Dispose()
        {
            // no-op
        }
    }
}
