/*
 * Restores Gann fans that point up or down. Neither CreateDrawing reads the stored points. Each
 * builds a fan from the chart's flat skin, and the base DrawObject then sets the saved points and
 * tags before adding the fan to the chart.
 */
namespace ValbeZa.ChartManager.DrawingWorkspace
{
    using System;
    using System.Drawing.Drawing2D;

    using ValbeZa.ChartManager.DrawingTemplate;
    using ValbeZa.Plugins;

    using DRASALIA;

    using Newtonsoft.Json;

    /// <summary>
    /// Restores an up Gann fan. The fan is built from the chart's flat skin; DrawObject puts it at the
    /// stored points.
    /// </summary>
    [Serializable]
    public class GannFanUpWorkspaceItem : GannFanWorkspaceItem
    {
        public GannFanUpWorkspaceItem() { }

        public GannFanUpWorkspaceItem(ChartGannFanUp gannfan, PanelDescriptor panelDescriptor) : base(gannfan, panelDescriptor) { }

        #region Overrides of BaseDrawingWorkspaceItem

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // The skin is taken from the chart being restored into at that moment, not from
            // anything saved with the item.
            var gannfanup = new ChartGannFanUp(chart.Core.FlatSkin);
            return gannfanup;
        }

        #endregion
    }

    /// <summary>
    /// The down-fan counterpart of GannFanUpWorkspaceItem. It is also built only from the chart's
    /// flat skin, and its position comes from DrawObject's SetPoints call.
    /// </summary>
    [Serializable]
    public class GannFanDownWorkspaceItem : GannFanWorkspaceItem
    {
        public GannFanDownWorkspaceItem() { }

        public GannFanDownWorkspaceItem(ChartGannFanDown gannfan, PanelDescriptor panelDescriptor) : base(gannfan, panelDescriptor) { }

        #region Overrides of BaseDrawingWorkspaceItem

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            var gannfanup = new ChartGannFanDown(chart.Core.FlatSkin);
            return gannfanup;
        }

        #endregion
    }
}
