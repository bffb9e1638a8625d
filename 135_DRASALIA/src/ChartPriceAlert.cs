using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;
using ValbeZa.Plugins;

namespace DRASALIA
{
    /// <summary>
    /// A price alert's line across a chart panel, in the pen of its state, with its price on the price axis and a
    /// cancel button at its right end. Dragging the line, clicking the button and double-clicking the line ask the
    /// owner for the action (Action); the alert itself is the owner's.
    /// </summary>
    public class ChartPriceAlert : Taggable, IChartPanelObject, IChartPriceObject, IDisposable
    {
        public enum ActionType { Move, Cancel, Properties }

        public delegate void ActionDelegate(ChartPriceAlert line, ChartPanel panel, ActionType action);

        public double Price { get; set; }
        public PriceAlertState State;
        public string Text;
        public event ActionDelegate Action;

        /// <summary>
        /// The panel the line was last under the mouse on (its owner for the chart's mouse routing).
        /// </summary>
        public ChartPanel Panel;
        private bool dragging, moved;

        public ChartPriceAlert(double price)
        {
            Price = price;
        }

        public int CancelButtonWidth => 12;

        public Type ObjectType => GetType();

        private Pen LinePen
        {
            get
            {
                var tag = TagChartPriceAlertAppearance.Default;
                switch (State)
                {
                    case PriceAlertState.Waiting: return tag.WaitingLine ?? TagChartPriceAlertAppearance.DefaultWaitingLine;
                    case PriceAlertState.Canceled: return tag.CanceledLine ?? TagChartPriceAlertAppearance.DefaultCancelLine;
                    default: return tag.ActivatedLine ?? TagChartPriceAlertAppearance.DefaultActivatedLine;
                }
            }
        }

        private Rectangle CancelButton(ChartPanel pnl, float y)
        {
            return new Rectangle(pnl.GetAxisRect().Left - CancelButtonWidth - 2, (int)y - CancelButtonWidth / 2, CancelButtonWidth, CancelButtonWidth);
        }

        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!pnl.IsPriceVisible(Price))
                return;
            float y = (float)Geometry.GetDoubleYByPrice(pnl, Price);
            Rectangle axis = pnl.GetAxisRect();
            Pen pen = LinePen;
            e.Graphics.ResetClip();
            e.Graphics.DrawLine(pen, pnl.master.LeftMargin, y, axis.Left, y);
            Rectangle button = CancelButton(pnl, y);
            e.Graphics.DrawRectangle(pen, button);
            e.Graphics.DrawLine(pen, button.Left + 3, button.Top + 3, button.Right - 3, button.Bottom - 3);
            e.Graphics.DrawLine(pen, button.Left + 3, button.Bottom - 3, button.Right - 3, button.Top + 3);
            float h = Fonts.ChartLabelsFont.Height;
            using (var brush = new SolidBrush(pen.Color))
            {
                if (!string.IsNullOrEmpty(Text))
                    e.Graphics.DrawString(Text, Fonts.ChartLabelsFont, brush, pnl.master.LeftMargin + 2, y - h);
                e.Graphics.FillRectangle(brush, axis.Left, y - h / 2, axis.Width, h);
            }
            e.Graphics.DrawString(Price.ToString("0.#####"), Fonts.ChartLabelsFont, pen.Color.GetBrightness() < 0.5 ? Brushes.White : Brushes.Black, axis.Left + 2, y - h / 2);
        }

        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null)
                return false;
            Panel = dpnl;
            double lineY = Geometry.GetDoubleYByPrice(dpnl, Price);
            bool onLine = Math.Abs(y - lineY) <= 3 && x < dpnl.GetAxisRect().Left;
            bool onButton = CancelButton(dpnl, (float)lineY).Contains(x, y);
            if (mop == MouseOperation.LeftDown && onButton)
                Action?.Invoke(this, dpnl, ActionType.Cancel);
            else if (mop == MouseOperation.LeftDown && onLine)
                dragging = true;
            else if (mop == MouseOperation.Move && dragging)
            {
                Price = Geometry.GetPriceByY(dpnl, y);
                moved = true;
                dpnl.Invalidate();
            }
            else if (mop == MouseOperation.LeftUp && dragging)
            {
                dragging = false;
                if (moved)
                    Action?.Invoke(this, dpnl, ActionType.Move);
                moved = false;
            }
            else if (mop == MouseOperation.DoubleClick && onLine)
                Action?.Invoke(this, dpnl, ActionType.Properties);
            else
                return onLine || onButton;
            return true;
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
            if (sourceObject is ChartPriceAlert a)
            {
                Price = a.Price;
                State = a.State;
            }
        }

        public void Dispose()
        {
            Action = null;
        }
    }
}
