using System;
using ValbeZa.Plugins;
using System.Xml.Serialization;

using DRASALIA;


namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// RaffRegression Drawing file
    /// </summary>
    [Serializable]
    public class RaffRegressionWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Parameterless constructor for XML deserialization.
        /// </summary>
        public RaffRegressionWorkspaceItem() { }

        public RaffRegressionWorkspaceItem(ChartRaffRegression raffregression, PanelDescriptor panelDescriptor) : base(raffregression, panelDescriptor) { }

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
