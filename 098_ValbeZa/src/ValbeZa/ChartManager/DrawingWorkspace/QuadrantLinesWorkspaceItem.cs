using System;
using System.Xml.Serialization;
using DRASALIA;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// QuadrantLines Drawing file
    /// </summary>
    [Serializable]
    public class QuadrantLinesWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Parameterless constructor for XML deserialization.
        /// </summary>
        public QuadrantLinesWorkspaceItem() { }

        public QuadrantLinesWorkspaceItem(ChartQuadrantLines quadrantlines, PanelDescriptor panelDescriptor) : base(quadrantlines, panelDescriptor) { }

        /// <summary>
        /// Creates Drawing Class in Chart
        /// </summary>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // The saved drawing, at the item's points.
            return base.CreateDrawing(chart);
        }

        #endregion
    }
}
