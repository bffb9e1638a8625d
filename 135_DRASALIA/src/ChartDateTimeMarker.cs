/*
 * Marks one point in time on a chart panel by drawing the date as white text in a gray box on the
 * panel's bottom edge, centred on the date's x position. Nothing is drawn for an unset date, a
 * missing master, or an x outside the plot area. The marker takes no mouse hits, reports no scale
 * bounds and copies nothing on Sync.
 */
using System;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using System.Drawing.Design;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using DRASALIA.Tags;

namespace DRASALIA
{
    public class ChartDateTimeMarker : Taggable, IChartPanelObject
    {
        public DateTime Date;
        bool _isVisible;

        public ChartDateTimeMarker()
        {
        }

        public ChartDateTimeMarker(DateTime date)
        {
            Date = date;
        }

        public Type ObjectType => null;

        /// <summary>
        /// Always reports visible, and assignments are ignored.
        /// </summary>
        public bool IsVisible { get => true; set { } }

        /// <summary>
        /// The date in a gray box at the bottom of the panel, under its time.
        /// </summary>
        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            // DateTime.MinValue, left in place by the parameterless constructor, means no date is
            // set.
            if (Date == DateTime.MinValue || pnl?.master == null)
                return;
            float x = (float)Geometry.GetDoubleXByDate(pnl.master, Date);
            // Skips dates whose x lies left of the plot area or beyond the left edge of the axis
            // rectangle.
            if (x < pnl.master.LeftMargin || x > pnl.GetAxisRect().Left)
                return;
            // "g" is the current culture's general pattern of short date plus short time.
            string text = Date.ToString("g");
            System.Drawing.SizeF size = e.Graphics.MeasureString(text, Fonts.ChartLabelsFont);
            // 2 px of padding on each side: text 80 px wide at x 300 gives a box from 258 to 342.
            var box = new System.Drawing.RectangleF(x - size.Width / 2 - 2, pnl.AbsoluteTop + pnl.AbsoluteHeight - size.Height, size.Width + 4, size.Height);
            e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, box);
            e.Graphics.DrawString(text, Fonts.ChartLabelsFont, System.Drawing.Brushes.White, box.X + 2, box.Y);
        }

        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        public void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public void Sync(IChartPanelObject sourceObject)
        {
        }

    }
}
