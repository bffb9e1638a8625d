#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The members of IChart that nothing in the build calls (no part, the scripting API's Chart and
    /// strategies, the chart groups, plug-ins or tests): the market-time, context-menu and connection
    /// switches, the external parameters and toolbar settings, indicators in the template only or by
    /// type, reloading one, bar type, multi-series base, external data sources, vertical zoom, scope and
    /// mean, the visible price range, option warnings and trade sharing. The first-commit parts hold no
    /// member for them, so they throw NotSupportedException. (The fonts, candle border and back colour
    /// are CtlChart.cs's public SetChartFont, SetCandleUpBorder and SetBackColor, the trading panel's
    /// collapsed status and trade snapshots CtlChart.BarsAndCoordinates.cs's TradingPanelCollapsedStatus and
    /// UpdateSnapshot, all emptied in the first commit.)
    /// </summary>
    public sealed partial class CtlChart
    {
        bool IChart.IsMarketTime { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool IChart.IsContextMenuEnabled { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool IChart.IsExternalParametersManagement { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool IChart.IsInstrumentConnectionEnabled { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        ChartToolBarSettings IChart.ChartToolBarSettings { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IChart.AddIndicatorToChartTemplate(IIndicator indicator) => throw new NotSupportedException();
        IEnumerable<int> IChart.GetIdForIndicatorsOfType<T>(bool compareByName) => throw new NotSupportedException();
        void IChart.RemoveIndicatorFromTemplate(int indicatorId) => throw new NotSupportedException();
        void IChart.ReloadIndicator(int indicatorId) => throw new NotSupportedException();
        void IChart.SetMultiSeriesBaseBar(bool isRelative, bool isReverse, int offset) => throw new NotSupportedException();
        void IChart.SetBarType(string barType) => throw new NotSupportedException();
        void IChart.LoadChart(IExternalChartDataSource dataSource) => throw new NotSupportedException();
        void IChart.ZoomVertical(double zoomFactor) => throw new NotSupportedException();
        void IChart.SetChartScope(double scope) => throw new NotSupportedException();
        void IChart.SetChartMean(double mean) => throw new NotSupportedException();
        void IChart.CheckObsoleteOptionWarnings() => throw new NotSupportedException();
        void IChart.AddOptionTradingWarnings() => throw new NotSupportedException();
        double IChart.GetMinVisiblePrice() => throw new NotSupportedException();
        double IChart.GetMaxVisiblePrice() => throw new NotSupportedException();
        bool IChart.CanShareTrade() => throw new NotSupportedException();
        SocialNetworkPost IChart.GetChartPostWithAtPlusPlusSetupTool(bool? forChartGroup) => throw new NotSupportedException();
    }
}
