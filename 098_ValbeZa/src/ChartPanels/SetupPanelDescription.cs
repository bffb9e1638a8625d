/*
 * A chart panel description item made from a strategy, painted into a chart panel with the panel's
 * description appearance settings.
 */
using ValbeZa.Plugins;
using DRASALIA;
using DRASALIA.Tags;
using System.Drawing;

namespace ChartPanels
{
    internal class SetupPanelDescription:ChartPanelDescriptionItem
    {
        public SetupPanelDescription(IStrategy plugin){}
        public void ApplyStrategy(IStrategy plugin){}
        public override SizeF Paint(Graphics graphics,ChartPanel panel,int bottomY,int totalLines,ChartPanelDescriptionAppearanceTag appearance){return default(SizeF);}
    }
}
