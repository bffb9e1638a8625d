using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// A price's label on the panel's price axis, for a line or order at that price; the user
    /// may drag it to change the price unless EnablePriceChange is off.
    /// </summary>
    public class ChartPriceMarker : Taggable, IChartPanelObject, IChartPriceObject, IDisposable
    {
        public double Price { get; set; }
        public Color Color = Color.Gray;
        public bool ShowPlusPrice;
        public bool EnablePriceChange = true;
        public bool ShowLine;
        public readonly object Owner;
        public event EventHandler PriceChanged;
        bool dragging;

        public int CancelButtonWidth => 0;

        public ChartPriceMarker(double price, bool showPrice, bool showLine, bool enablePriceChange, object owner)
        {
            Price = price;
            ShowPlusPrice = showPrice;
            ShowLine = showLine;
            EnablePriceChange = enablePriceChange;
            Owner = owner;
        }

        public Type ObjectType => GetType();

        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!pnl.IsPriceVisible(Price))
                return;
            float y = (float)Geometry.GetDoubleYByPrice(pnl, Price);
            Rectangle axis = pnl.GetAxisRect();
            e.Graphics.ResetClip();
            using (var pen = new Pen(Color))
            using (var brush = new SolidBrush(Color))
            {
                if (ShowLine)
                    e.Graphics.DrawLine(pen, pnl.master.LeftMargin, y, axis.Left, y);
                string text = Price.ToString(ShowPlusPrice && Price > 0 ? "+0.#####" : "0.#####");
                float h = Fonts.ChartLabelsFont.Height;
                e.Graphics.FillRectangle(brush, axis.Left, y - h / 2, axis.Width, h);
                e.Graphics.DrawString(text, Fonts.ChartLabelsFont, Color.GetBrightness() < 0.5 ? Brushes.White : Brushes.Black, axis.Left + 2, y - h / 2);
            }
        }

        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !EnablePriceChange)
                return false;
            bool onMarker = x >= dpnl.GetAxisRect().Left && Math.Abs(y - Geometry.GetDoubleYByPrice(dpnl, Price)) <= Fonts.ChartLabelsFont.Height / 2;
            if (mop == MouseOperation.LeftDown && onMarker)
                dragging = true;
            else if (mop == MouseOperation.Move && dragging)
            {
                Price = Geometry.GetPriceByY(dpnl, y);
                PriceChanged?.Invoke(this, EventArgs.Empty);
                dpnl.Invalidate();
            }
            else if (mop == MouseOperation.LeftUp && dragging)
                dragging = false;
            else
                return onMarker;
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
            if (sourceObject is ChartPriceMarker m)
                Price = m.Price;
        }

        public void Dispose()
        {
            PriceChanged = null;
        }
    }
}
