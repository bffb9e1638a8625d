/*
 * Restores a saved Elliott wave drawing. CreateDrawing converts each stored DrawingPoint to a
 * ProjectionPoint on the target chart and builds a ChartElliottWave from them. The base DrawObject
 * adds an Elliott wave to the chart only when it comes from this item type.
 */
namespace ValbeZa.ChartManager.DrawingWorkspace
{
    #region Using Declarations

    using System;

    using ValbeZa.Plugins;

    using DRASALIA;

    using Newtonsoft.Json;

    #endregion Using Declarations

    #region Classes

    #region Draw-Items

    [Serializable]
    public class ElliottWaveWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region CONSTRUCTORS

        public ElliottWaveWorkspaceItem()
        {
        }

        public ElliottWaveWorkspaceItem(ChartElliottWave elliottwave, PanelDescriptor panelDescriptor) : base(elliottwave, panelDescriptor)
        {
        }

        #endregion

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // Points must be set before this runs, because ConvertAll is called on the list
            // directly.
            ChartElliottWave elliottwave = new ChartElliottWave(this.Points.ConvertAll<ProjectionPoint>(p => p.ToProjectionPoint(chart)).ToArray());
            return elliottwave;
        }
    }

    #endregion Draw-Items

    #endregion Classes
}
