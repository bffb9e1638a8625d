/*
 * Restores a saved freehand drawing by converting each stored DrawingPoint to a ProjectionPoint on
 * the target chart and building a ChartFreeHand from them.
 */
namespace ValbeZa.ChartManager.DrawingWorkspace
{
    #region Using Declarations

    using System;

    using DRASALIA;

    using Newtonsoft.Json;

    #endregion Using Declarations

    #region Classes

    #region Draw-Items

    [Serializable]
    public class FreeHandWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region CONSTRUCTORS

        public FreeHandWorkspaceItem()
        {
        }

        public FreeHandWorkspaceItem(ChartFreeHand freehand, PanelDescriptor panelDescriptor) : base(freehand, panelDescriptor)
        {
        }

        #endregion

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // ConvertAll keeps the list order, so the path is rebuilt through the points in the
            // order they were saved. A null Points list throws here.
            ChartFreeHand freehand = new ChartFreeHand(this.Points.ConvertAll(new Converter<DrawingPoint, ProjectionPoint>(p => p.ToProjectionPoint(chart))).ToArray());
            return freehand;
        }
    }

    #endregion Draw-Items

    #endregion Classes
}
