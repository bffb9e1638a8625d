/*
 * Combines the chart trading pad contracts with a settable quantity, quantity enabling, strategy
 * name and an advanced Windows Forms panel.
 */
namespace ValbeZa.Plugins
{

    using System.Windows.Forms;

    public interface IDOMTradingPad : IChartTradingPadEx, IChartTradingPadQuantityProvider, IChartTradingPadStrategyProvider
    {
        int Quantity { get; set; }

        bool QuantityEnable { get; set; }

        string Strategy { get; set; }

        Control AdvPanel { get; set; }
    }
}
