/*
 * Prints the commands of each category as a bordered table: a title row, a Shortcut/Description
 * header row, then one row per command with its hotkey and description. Print shows the print
 * dialog and, on OK, starts the document. The document's PrintPage handler lays out all rows on a
 * single page from the margin bounds. The caller supplies the category dictionary and the key
 * converter, and Dispose releases the pen, document and dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace KeyboardPrinting
{
    internal class KeyboardPrinter : IDisposable
    {
        #region Fields

        private readonly StringFormat _stringFormat;
        private readonly Font _font;
        private readonly Pen _pen;
        private readonly Brush _brush;

        private readonly Dictionary<string, List<CommandItem>> _commandsByCategory;
        private readonly PrintingHost.KeyTextConverter _keyTextConverter;
        private readonly PrintDocument _printDocument;
        private readonly PrintDialog _printDialog;

        private bool _disposed;

        #endregion Fields
        #region Constructors

        public KeyboardPrinter(Dictionary<string, List<CommandItem>> commandsByCategory, PrintingHost.KeyTextConverter keyTextConverter)
        {
            _disposed = false;

            _stringFormat = new StringFormat(StringFormatFlags.NoWrap);
            _font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            _pen = new Pen(Brushes.Black, 1);
            _brush = new SolidBrush(Color.Black);
            _printDocument = new PrintDocument();
            _printDialog = new PrintDialog();
            GetEmptyText();

            _commandsByCategory = commandsByCategory;
            _keyTextConverter = keyTextConverter;
            _printDocument.PrintPage += OnPrintPage;

            _printDialog.Document = _printDocument;
            // Asks for the extended print dialog rather than the plain one.
            _printDialog.UseEXDialog = true;
        }

        #endregion Constructors
        #region Public methods

        public void Print()
        {
          var result = _printDialog.ShowDialog();
            // Cancelling the dialog leaves the document unprinted.
            if (result != DialogResult.OK) return;
            _printDocument.Print();
        }

        public void Dispose()
        {
            _pen.Dispose();
            _printDocument.Dispose();
            _printDialog.Dispose();
        }

        #endregion Public methods
        #region Private methods

        private void OnPrintPage(
          object sender,
          PrintPageEventArgs e)
        {
          var empty = GetEmptyText();
          // Row metrics come from the bold font's height for a sample word; with NoWrap and a 99
          // by 99 box this gives the height of one line.
          var textSize = e.Graphics.MeasureString("Category", _font, new SizeF(99f, 99f), _stringFormat);
          var rowHeight = textSize.Height + 7f;
          var gap = textSize.Height / 2f;
          var totalWidth = (float)e.MarginBounds.Width;
          // Example: margins 650 wide and text 14 high give rows of 21, a gap of 7, a shortcut
          // column of (650 - 7) / 3 = 214.33 and a description column of 435.67 that fills the
          // rest of the width.
          var shortcutWidth = (totalWidth - gap) / 3f;
          var descriptionWidth = totalWidth - shortcutWidth;
          var x = (float)e.MarginBounds.Left;
          var y = (float)e.MarginBounds.Top;

          Action<string, RectangleF> drawCell = (text, bounds) =>
          {
            e.Graphics.DrawRectangle(_pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            // Null text is drawn as empty. NoWrap keeps each cell to one line, clipped at its
            // bounds.
            e.Graphics.DrawString(text ?? empty, _font, _brush, bounds, _stringFormat);
          };

          foreach (var category in _commandsByCategory)
          {
            // A category starts only if its title and header rows both fit, so no title is printed
            // without room for its header row.
            if (y + 2f * rowHeight > e.MarginBounds.Bottom)
              break;

            drawCell(category.Key, new RectangleF(x, y, totalWidth, rowHeight));
            y += rowHeight;
            drawCell("Shortcut", new RectangleF(x, y, shortcutWidth, rowHeight));
            drawCell("Description", new RectangleF(x + shortcutWidth, y, descriptionWidth, rowHeight));
            y += rowHeight;

            foreach (var command in category.Value)
            {
              // Commands that would cross the bottom margin are left off. After that, any later
              // category also fails the two-row check, since y only grows.
              if (y + rowHeight > e.MarginBounds.Bottom)
                break;

              drawCell(command.HotKey, new RectangleF(x, y, shortcutWidth, rowHeight));
              drawCell(command.Description, new RectangleF(x + shortcutWidth, y, descriptionWidth, rowHeight));
              y += rowHeight;
            }
            y += gap;
          }
          // All output goes on one page; whatever did not fit above is not printed.
          e.HasMorePages = false;
        }

        private string GetEmptyText() => string.Empty;

        #endregion Private methods
    }
}
