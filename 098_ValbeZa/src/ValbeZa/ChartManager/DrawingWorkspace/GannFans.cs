namespace ValbeZa.ChartManager.DrawingWorkspace
{
    using System;
    using System.Drawing.Drawing2D;

    using ValbeZa.ChartManager.DrawingTemplate;
    using ValbeZa.Plugins;

    using DRASALIA;

    using Newtonsoft.Json;

    /// <summary>
    /// Restores an up Gann fan. The fan is built from the chart's flat skin only; the stored points
    /// are not passed to it here.
    /// </summary>
    [Serializable]
    public class GannFanUpWorkspaceItem : GannFanWorkspaceItem
    {
        #region Overrides of BaseDrawingWorkspaceItem

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            var gannfanup = new ChartGannFanUp(chart.Core.FlatSkin);
            return gannfanup;
        }

        #endregion
    }

    /// <summary>
    /// Restores a down Gann fan, built the same way as the up fan from the chart's flat skin.
    /// </summary>
    [Serializable]
    public class GannFanDownWorkspaceItem : GannFanWorkspaceItem
    {
        #region Overrides of BaseDrawingWorkspaceItem

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            var gannfanup = new ChartGannFanDown(chart.Core.FlatSkin);
            return gannfanup;
        }

        #endregion
    }
}
