/*
 * Prints bitmaps, one per page, through one PrintDocument created on first use. ShowPrintDialog
 * lets the user pick a printer on that document, and Print then stores the bitmaps and resets the
 * page counter. While Print runs, the PrintPage handler draws each bitmap in turn and asks for
 * another page until all are out. Print clears the stored bitmaps afterwards, even when printing
 * throws.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ValbeZa.GuiManager
{
    internal sealed class SingleImagePrinter : IDisposable
    {
        private PrintDocument _printDocument;
        private Bitmap[] _bitmaps;
        private int _pageIndex;

        /// <summary>
        /// The printer dialog; OK keeps the chosen printer and settings for Print.
        /// </summary>
        public DialogResult ShowPrintDialog()
        {
            using (var dialog = new PrintDialog { Document = Document, UseEXDialog = true })
                return dialog.ShowDialog();
        }

        /// <summary>
        /// Prints the bitmaps, one a page, each scaled to the page's margins keeping its proportions.
        /// </summary>
        public void Print(params Bitmap[] bitmaps)
        {
            _bitmaps = bitmaps;
            _pageIndex = 0;
            try
            {
                Document.Print();
            }
            finally
            {
                // In the finally, so a failed print does not keep the bitmaps referenced.
                EndPrint();
            }
        }

        /// <summary>
        /// Created lazily and kept, so dialog settings and the single PrintPage subscription carry
        /// over to every later Print.
        /// </summary>
        private PrintDocument Document
        {
            get
            {
                if (_printDocument == null)
                {
                    _printDocument = new PrintDocument();
                    _printDocument.PrintPage += PrintPage;
                }
                return _printDocument;
            }
        }

        private void EndPrint()
        {
            _bitmaps = null;
            _pageIndex = 0;
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The index advances once per page, and the document keeps raising PrintPage while
            // HasMorePages is true.
            var bitmap = _bitmaps[_pageIndex++];
            var bounds = e.MarginBounds;
            // Uses the smaller ratio, so the image fits both ways: margins 650x900 and a 1300x900
            // bitmap give min(0.5, 1.0) = 0.5, drawn 650x450 at the top-left margin.
            var scale = Math.Min((float)bounds.Width / bitmap.Width, (float)bounds.Height / bitmap.Height);
            e.Graphics.DrawImage(bitmap, bounds.Left, bounds.Top, bitmap.Width * scale, bitmap.Height * scale);
            e.HasMorePages = _pageIndex < _bitmaps.Length;
        }

        public void Dispose()
        {
            _printDocument?.Dispose();
            _printDocument = null;
        }
    }
}
