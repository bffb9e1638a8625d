using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace DRASALIA
{
    /// <summary>
    /// How the quick trader lays itself out and paints on the price panel: its box at the panel's right, left of
    /// the price scale, a buy frame (the ask) and a sell frame (the bid); a close button that minimizes the box to a
    /// button that opens it again; under the box the editor button that shows the levels, quantity and strategy
    /// editors; under them the order book's levels, bids on the buy side and asks on the sell side.
    /// </summary>
    public partial class ChartQuickTrader
    {
        private const int LevelHeight = 14;

        /// <summary>
        /// The button image of the name, in the program folder's Images/Charts.
        /// </summary>
        private static string ChartImagePath(string name)
        {
            return Path.Combine(Core.Instance.Options.ProgramFilesPath, "Images", "Charts", name);
        }

        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (pnl.Index != 0)
                return;
            var g = e.Graphics;
            var area = pnl.GetLegalRectangle();
            chartWidth = area.Width;
            chartHeight = area.Height;
            widthWithoutPriceScale = Math.Max(0, area.Width - DistanceToPriceScale);
            int right = area.Right - DistanceToPriceScale, top = area.Top + EditorPositionMargin;
            _popupButtonBuy = _popupButtonSell = _popupButtonClose = _buyFrame = _sellFrame = Rectangle.Empty;
            UpdateNeeded = false;
            if (MinimizeQuickTraderBoxInChart)
            {
                // One button, which opens the box again.
                _popupButtonBuy = new Rectangle(right - popupButtonSize.Width, top, popupButtonSize.Width, popupButtonSize.Height);
                Bound = _popupButtonBuy;
                Width = Bound.Width;
                g.DrawImage(imageBuy, _popupButtonBuy);
                g.DrawRectangle(whitePen, _popupButtonBuy);
                return;
            }
            Bound = new Rectangle(right - EditorSize.Width, top, EditorSize.Width, EditorSize.Height);
            Width = Bound.Width;
            int half = Bound.Width / 2;
            _buyFrame = new Rectangle(Bound.Left, Bound.Top, half - DistanceBetweenBuySell / 2, Bound.Height);
            _sellFrame = new Rectangle(Bound.Left + half + DistanceBetweenBuySell / 2, Bound.Top, Bound.Width - half - DistanceBetweenBuySell / 2, Bound.Height);
            _popupButtonClose = new Rectangle(Bound.Right - popupButtonSize.Width, Bound.Top, popupButtonSize.Width, popupButtonSize.Height);
            _popupButtonSell = new Rectangle(new Point(Bound.Left + (Bound.Width - popupSize.Width) / 2, Bound.Bottom), popupSize);

            g.DrawImage(imageBuy, _buyFrame, new Rectangle(0, 0, imageBuy.Width / 2, imageBuy.Height), GraphicsUnit.Pixel);
            g.DrawImage(imageSell, _sellFrame, new Rectangle(imageSell.Width / 2, 0, imageSell.Width - imageSell.Width / 2, imageSell.Height), GraphicsUnit.Pixel);
            PaintFrameText(g, _buyFrame, "BUY", _askPrice);
            PaintFrameText(g, _sellFrame, "SELL", _bidPrice);
            g.DrawLine(whitePen, _popupButtonClose.Left + 6, _popupButtonClose.Top + 6, _popupButtonClose.Right - 6, _popupButtonClose.Bottom - 6);
            g.DrawLine(whitePen, _popupButtonClose.Left + 6, _popupButtonClose.Bottom - 6, _popupButtonClose.Right - 6, _popupButtonClose.Top + 6);

            g.FillRectangle(grayBackgroundBrush, _popupButtonSell);
            var editorText = Quantity + (string.IsNullOrEmpty(SelectedStrategy) ? "" : " " + SelectedStrategy);
            g.DrawString(editorText, _adaptiveFont.Fit(g, editorText, _popupButtonSell.Width), Brushes.White, _popupButtonSell,
                new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });

            int levelsTop = _popupButtonSell.Bottom + EditorPositionMargin;
            if (_editorLocation != Point.Empty)
                levelsTop = PlaceEditors(_editorLocation) + EditorPositionMargin;
            PaintLevels(g, levelsTop, area.Bottom);
        }

        private void PaintFrameText(Graphics g, Rectangle frame, string side, double price)
        {
            var text = price > 0 ? side + "\n" + price.ToString(FormatProvider.TraderFormat.Replace("#", "#######")) : side;
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(text, _adaptiveFont.Fit(g, text, frame.Width), Brushes.White, frame, format);
        }

        /// <summary>
        /// Puts the levels, quantity and strategy editors in a row at the location, each under its label; answers
        /// the row's bottom.
        /// </summary>
        private int PlaceEditors(Point location)
        {
            int x = location.X, bottom = location.Y;
            foreach (Control ctrl in new Control[] { _cmbPriceLevels, _nudQuantity, _cmbStrategies })
            {
                int width = EditorSize.Width / 3;
                var label = ctrl.Tag as Label;
                int y = location.Y;
                if (label != null)
                {
                    label.SetBounds(x, y, width, label.Height);
                    y += label.Height;
                }
                ctrl.Dock = DockStyle.None;
                ctrl.SetBounds(x, y, width, ctrl.Height);
                bottom = Math.Max(bottom, ctrl.Bottom);
                x += width;
            }
            return bottom;
        }

        /// <summary>
        /// The order book's levels: each bid's price and volume on the buy side, each ask's on the sell side, as
        /// many as PriceLevels (as fit the panel when they scale automatically).
        /// </summary>
        private void PaintLevels(Graphics g, int top, int bottom)
        {
            if (Level2GetterCallback == null || _priceLevels < 0)
                return;
            int count = _autoScalePriceLevels || _priceLevels == 0 ? Math.Max(0, (bottom - top) / LevelHeight) : _priceLevels;
            var bids = (Level2GetterCallback(true) ?? Enumerable.Empty<System.Collections.Generic.KeyValuePair<double, long>>()).Take(count).ToList();
            var asks = (Level2GetterCallback(false) ?? Enumerable.Empty<System.Collections.Generic.KeyValuePair<double, long>>()).Take(count).ToList();
            _lastBuyVol = bids.Count;
            _lastSellVol = asks.Count;
            using (var font = new Font(FontFamily.GenericSansSerif, 7))
                for (int i = 0; i < Math.Max(bids.Count, asks.Count); i++)
                {
                    int y = top + i * LevelHeight;
                    if (i < bids.Count)
                        PaintLevel(g, font, new Rectangle(Bound.Left, y, _buyFrame.Width, LevelHeight - 1), bids[i], BuyBackBrush, BuyForeBrush);
                    if (i < asks.Count)
                        PaintLevel(g, font, new Rectangle(_sellFrame.Left, y, _sellFrame.Width, LevelHeight - 1), asks[i], SellBackBrush, SellForeBrush);
                }
        }

        private static void PaintLevel(Graphics g, Font font, Rectangle row, System.Collections.Generic.KeyValuePair<double, long> level, Brush back, Brush fore)
        {
            g.FillRectangle(back, row);
            g.DrawString(level.Key.ToString("0.########"), font, fore, new RectangleF(row.Left, row.Top, row.Width / 2f, row.Height), sf);
            g.DrawString(FormatLongVolume(level.Value), font, fore, new RectangleF(row.Left + row.Width / 2f, row.Top, row.Width / 2f, row.Height), sf);
        }

        /// <summary>
        /// Where the editors stand: under the box's editor button.
        /// </summary>
        private Point GetEditorLocation(ChartPanel pnl)
        {
            return new Point(Bound.Left, (_popupButtonSell.IsEmpty ? Bound.Bottom : _popupButtonSell.Bottom) + EditorPositionMargin);
        }
    }
}
