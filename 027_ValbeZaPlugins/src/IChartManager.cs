/*
 * Declares the plugin that creates and tracks charts. It lists every open chart and raises
 * ChartAdded and ChartRemoved with the chart wrapped in EventArgs. Charts are built from a
 * DatafeedHistoryRequest, optionally with a template given by name or as a TemplateItem. It also
 * exposes trading-pad templates and their registration, window-caption helpers, indicator and
 * strategy edit dialogs, and chart-group membership by tab name.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion

    public interface IChartManager : IPlugin
    {
        string TemplatesCategory { get; }

        IEnumerable<IChartTradingPadTemplate> TradingPadTemplates { get; }
        IOrdersTemplatesGuiHandler OrdersTemplatesGuiHandler { get; }
        ValbeZa.Plugins.IChartTradingPadTemplate TradingPadTemplate { get; } 

        /// <summary>
        /// Returns all open charts
        /// </summary>
        IEnumerable<IChart> AllCharts { get; }

        event EventHandler<EventArgs<IChart>> ChartAdded;
        event EventHandler<EventArgs<IChart>> ChartRemoved;

        #region [  CreateChart methods  ]

        /// <summary>
        /// Six overloads: no template, a template name string, or a TemplateItem, each with or
        /// without an enableBarUpdate flag. The flag has the same name as the settable
        /// IChart.EnableBarUpdate.
        /// </summary>
        IChart CreateChart(DatafeedHistoryRequest parameters);
        IChart CreateChart(DatafeedHistoryRequest parameters, bool enableBarUpdate);
        IChart CreateChart(DatafeedHistoryRequest parameters, string template);
        IChart CreateChart(DatafeedHistoryRequest parameters, string template, bool enableBarUpdate);
        IChart CreateChart(DatafeedHistoryRequest parameters, TemplateItem template);
        IChart CreateChart(DatafeedHistoryRequest parameters, TemplateItem template, bool enableBarUpdate);
        #endregion [  CreateChart methods  ]

        /// <summary>
        /// datafeed is optional and defaults to null. IsSameWindowCaption takes an existing caption
        /// and a request for comparison.
        /// </summary>
        string FormatWindowCaption2HistoryRequest(DatafeedHistoryRequest request, IDatafeedHistory datafeed = null);
        bool IsSameWindowCaption(string oldCaption, DatafeedHistoryRequest request);

        IEnumerable<IIndicator> ShowEditIndicatorsWindow(IEnumerable<IIndicator> indicators);

        /// <summary>
        /// Returns a bool and gives the chosen strategies through the out parameter. allowTimeFrame
        /// is passed to the dialog.
        /// </summary>
        bool ShowEditStrategiesWindow(IEnumerable<IStrategy> strategies, bool allowTimeFrame, 
            out IEnumerable<IStrategy> selectedStrategies);

        void RegisterTradingPad(ChartTradingPadRegistrationParameters parameters);

        /// <summary>
        /// Group membership is addressed by a tab name string plus the concrete Instrument type.
        /// </summary>
        void RemoveFromChartGroup(string tabName, Instrument instrument);
        void AddToChartGroup(string tabName, Instrument instrument);
        /// <summary>
        /// Reloads all charts for the instrument
        /// </summary>
        /// <param name="instrument"></param>
        void ReloadCharts(IInstrument instrument);

        IEnumerable<ActionBarChartDrawingDesc> GetAllActionBarChartDrawingDescriptions();
    }
}
