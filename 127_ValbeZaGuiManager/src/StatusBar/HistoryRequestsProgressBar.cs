/*
 * A progress bar that draws the requested bar count, grouped by thousands, centred over the normal
 * bar drawing. Setting RequestedBarsCount stores the value and invalidates the control, and
 * OnPaint then reads it back through TextCore. A count of zero or less paints the bar with no
 * text.
 */
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace ValbeZa.GuiManager.StatusBar
{

    internal class HistoryRequestsProgressBar : Nevron.UI.WinForm.Controls.NProgressBar
    {
        private int _requestedBarsCount;

        public int RequestedBarsCount
        {
            private get
            {
                return _requestedBarsCount;
            }
            set
            {
                _requestedBarsCount = value;
                // Forces a repaint so the new count appears at once rather than at the next
                // unrelated redraw.
                Invalidate();
            }
        }

    #region Private methods

        private string TextCore
        {
            get
            {
                // N0 uses the current culture: with en-US, 12345 gives "12,345". A non-positive
                // count gives an empty string, which OnPaint skips.
                return RequestedBarsCount > 0 ? RequestedBarsCount.ToString("N0") : string.Empty;
            }
        }
        /// <summary>
        /// Method that is responsible for painting the progress bar
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base bar is painted first so the text lands on top of it.
            base.OnPaint(e);

            string text = TextCore;
            if (!string.IsNullOrEmpty(text))
            {
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

    #endregion

    #region Construction


        /// <summary>
        /// Public constructor
        /// </summary>
        public HistoryRequestsProgressBar()
        {
            DoubleBuffered = true;
        }

        #endregion
    }
}
