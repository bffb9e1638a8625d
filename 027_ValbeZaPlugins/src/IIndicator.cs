/*
 * Read-only view of an indicator. It exposes output series and a Value series, plot colors, the
 * first and last painted bars and visible values count, and overlay and display flags. It also has
 * displacement, z-order, panel name, fixed inputs and an outputs display style. The Indicators
 * collection is inherited through IIndicatorStrategy.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IIndicator : IIndicatorStrategy
    {
        IList<IDataSeries> Outputs { get; }
        IDataSeries Value { get; }
        IATSimpleCollection<IATColors> PlotColors { get; }
        int ChartFirstPaintedBar { get; }
        int ChartLastPaintedBar { get; }
        bool AllowUseInAnalyser { get; }
        int ChartVisibleValuesCount { get; }
        bool IsOverlay { get; }
        bool IsShowInDataBox { get; }
        bool IsShowPriceMarkers { get; }
        bool IsAddDrawingsToPricePanel { get; }
        int Displacement { get; }
        bool IsChartOnlyIndicator { get; }
        FixedInputParameters FixedInputParameters { get; }
        int ZOrder { get; }
        string Panel { get; }

        IPriceDisplayStyle OutputsDisplayStyle { get; }
    }
}
