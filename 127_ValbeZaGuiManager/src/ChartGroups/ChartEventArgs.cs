using System;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups
{
    /// <summary>
    /// A chart of a group and its position in the group.
    /// </summary>
    public class ChartEventArgs : EventArgs
    {
        public IChart Chart { get; }
        public int Index { get; }

        public ChartEventArgs(IChart chart, int index)
        {
            Chart = chart;
            Index = index;
        }
    }
}
