using System.Collections.Generic;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// A chart analysis as it is saved or shared: its drawings as the workspace keeps them.
    /// </summary>
    public interface ISerializableAnalysis
    {
        List<BaseDrawingWorkspaceItem> GetAnalyisDrawingItems();
    }

    public sealed partial class CtlChart
    {
        /// <summary>
        /// The chart's analysis: the drawings on the chart's instrument.
        /// </summary>
        internal ChartAnalysisLogic AnalysisLogic => new ChartAnalysisLogic(this);

        /// <summary>
        /// The time frame of the bars the chart shows.
        /// </summary>
        internal ITimeFrame TimeFrame => _historyRequest?.TimeFrame;

        internal sealed class ChartAnalysisLogic : ISerializableAnalysis
        {
            private readonly CtlChart _chart;

            public ChartAnalysisLogic(CtlChart chart)
            {
                _chart = chart;
            }

            public ISerializableAnalysis GetAnalysisFileHandler() => this;

            public List<BaseDrawingWorkspaceItem> GetAnalyisDrawingItems() => _chart.GetDrawingsWorkspaceItem().List ?? new List<BaseDrawingWorkspaceItem>();
        }
    }
}
