using System.Drawing;

namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// An order-stream indicator that paints its own cells in its panel.
    /// </summary>
    public interface IPanelDrawingIndicator
    {
        void OnPaint(Graphics g, Rectangle bounds, double min, double max);
    }
}
