/*
 * Sets grid cell background colours: ladder cells take a colour from their buy and sell order
 * counts, using the colours in DOMSettings, and rows get a fixed light grey.
 */
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.DOM;

namespace DomCellStyling
{
    internal static class DomCellStyler
    {
        public static void ApplyDomStyle(PositionGroup priceDataItem,
            DOMSettings domSettings, DataGridViewCellStyle cellStyle)
        {
            cellStyle.BackColor = domSettings.DefaultSizeBackColor;

            // Only one-sided levels change colour. For example, 2 buys and 0 sells gives the buy
            // colour, while 2 and 1, or 0 and 0, keep the default set above.
            if (priceDataItem.BuyOrderCount > 0 && priceDataItem.SellOrderCount == 0)
                cellStyle.BackColor = domSettings.BuySellRelationBuyColor;

            else if (priceDataItem.SellOrderCount > 0 && priceDataItem.BuyOrderCount == 0)
                cellStyle.BackColor = domSettings.BuySellRelationSellColor;
        }

        public static void ApplyRowStyle(TradingGridView bookDataItem,
            DataGridViewCellStyle cellStyle)
        {
            cellStyle.BackColor = Color.LightGray;
        }
    }
}
