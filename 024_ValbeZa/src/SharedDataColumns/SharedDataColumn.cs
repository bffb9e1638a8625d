/*
 * Links one instrument's shared data to open time charts. GetSharedDataItems loads the shared data
 * list for the assigned provider category through the plugin's REST API, but only when that
 * category belongs to the plugin's own provider. On a history request change,
 * OnHistoryRequestChanged takes the live-chart entry matching the column period. ApplyChartScript
 * then builds a SharedDataScript of trendline, zone, average, stop-loss, momentum and candle
 * overlays, adds it to the matching chart and starts it. Chart, SharedData and ProviderCategory
 * are set from outside and kept out of XML and the property grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.ZendaRia;
using ValbeZa.ZendaRia.ZendaRiaServices;
using PortableSettingsProvider;
using System.Diagnostics;
using RestSharp;
using ValbeZa.Plugins.ZendaRia;
using Helper = ValbeZa.ZendaRia.Helper;

namespace SharedDataColumns
{
    internal class SharedDataColumn : ColumnBase, IColumnContextMenuProvider
    {
        protected int _columnValue = 0;
        protected ISharedInstrDepData _sharedInstrData = null;
        private ChartHandle _chart = null;
        /// <summary>
        /// XmlIgnore keeps the chart handle out of saved layouts, and Browsable(false) hides it
        /// from property grids.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        internal ChartHandle Chart
        {
            get
            {
                return _chart;
            }
            set
            {
                _chart = value;
            }
        }
        /// <summary>
        /// Read by OnHistoryRequestChanged, which does nothing while this is null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        internal ISharedInstrDepData SharedData
        {
            get
            {
                return _sharedInstrData;
            }
            set
            {
                _sharedInstrData = value;
            }
        }


        /// <summary>
        /// Supplies the request URI in GetSharedDataItems and the script URI in ApplyChartScript,
        /// and its provider name decides whether data is fetched at all.
        /// </summary>
        protected SharedDataProviderCategory _SharedDataProviderCategory = null;
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        internal SharedDataProviderCategory ProviderCategory
        {
            get
            {
                return _SharedDataProviderCategory;

            }
            set
            {
                _SharedDataProviderCategory = value;
            }
        }

        internal void ResetState()
        {
        }
        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        private void UpdateColumnValue()
        {
        }

        protected override bool OnMouseClick(System.Windows.Forms.DataGridView grd, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            return base.OnMouseClick(grd, e);
        }

        public override string Infotip
        {
            get
            {
                return null;
            }
        }

        protected object GetCellValue()
        {
            return true;
        }

        public SharedDataColumn()
        {
        }

        protected IEnumerable<ISharedInstrDepData> GetSharedDataItems()
        {
            // Settings come from the portable settings store, and their API object sends the
            // request.
            var o = PortableSettingsProvider.PortableSettingsProvider.GetSettings<ValbeZa.ZendaRia.ZendaRiaPluginSettings>();
            var ZendaRiaApi = o.ZendaRiaApiObj;
            // The null-conditional keeps logging working with no category set, since concatenating
            // a null adds nothing to the text.
            PluginLogging.Debug("V2 called with string: " + _SharedDataProviderCategory?.URI);

            // Fetches only when the category's provider name equals the plugin manager's name, so
            // a missing category or provider also gives null and callers must handle null.
            if(_SharedDataProviderCategory == null || this._SharedDataProviderCategory.Provider == null || this._SharedDataProviderCategory.Provider.Name != ValbeZa.ZendaRia.ZendaRiaManager.Instance.Name)
            {
                return null;
            }

            try
            {

                // Builds a GET request for the category URI.
                var ireq = ZendaRiaApi.CreateRequest(
                    _SharedDataProviderCategory.URI,
                    RestSharp.Method.GET,
                    null,
                    true);
                // Passes ZendaRiaCache.cacheTime, or one minute before now when that is null; a
                // call at 10:00 with no cache time passes 09:59.
                var data = ZendaRiaApi.GetData<List<ISharedInstrDepData>>(ireq, ZendaRiaCache.cacheTime ?? DateTime.Now.AddMinutes(-1));
                return data;
            }
            catch (Exception ex1)
            {
                // Any exception while building or sending the request is logged and gives null,
                // like the early exit above.
                PluginLogging.Error("Cannot retrieve shared data at this time", null);
                return null;
            }
        }
        private void DetachEvents()
        {
        }
        private void OnHistoryRequestChanged(object _, HistoryRequestChangedEventArgs __)
        {
            // Without a symbol id there is nothing to match the shared data against.
            if (!SymbolId.HasValue)
            {
                return;
            }

            var symbolData = SharedData;

            if (symbolData == null)
            {
                return;
            }

            // Takes the first live-chart entry whose timeframe text equals Period.ToString(); a
            // null livecharts list gives null and ends the handler.
            var timeframeData = symbolData.livecharts?.FirstOrDefault(x => x.timeframe == Period.ToString());


            if (timeframeData == null)
            {
                return;
            }

            // ApplyChartScript repeats this search itself, so the lookup here only skips the call
            // when no chart matches.
            var chart = FindChart(timeframeData);

            if (chart != null)
            {
                ApplyChartScript(timeframeData);
            }

        }

        private ValbeZa.Plugins.IChart FindChart(ISharedInstrTfDepData liveChart)
        {
            // First tries a time-based chart with the column's period whose symbol equals the
            // column symbol's Name.
            var search = Globals.Charts.FirstOrDefault(c => c.ChartStyleType == ChartStyleType.Time &&
                                       c.Period == Period && c.Symbol == Symbol.Name);


            if (search == null)
            {
                // Falls back to a chart with the same style and period whose symbol matches the
                // live-chart entry and whose SymbolName matches the column's; gives null when
                // neither search finds one.
                search = Globals.Charts.Where(c => c.ChartStyleType == ChartStyleType.Time &&
                                       c.Period == Period && c.Symbol == liveChart.symbol).FirstOrDefault(c => c.SymbolName == Symbol.SymbolName);
            }
            return search;
        }

        private void ApplyChartScript(ISharedInstrTfDepData liveChart)
        {
            var chart = FindChart(liveChart);

            if (chart == null)
            {
                return;
            }
            // A script already on the chart from this column type for the same symbol and
            // timeframe stops a second one; a script for another symbol or timeframe does not.
            if (chart.ScriptFrameworks.Any(sf => sf is SharedDataScript && ((SharedDataScript)sf).SourceTypeName == this.GetType().FullName))
            {
                var currSettings = chart.ScriptFrameworks.FirstOrDefault(sf => sf is SharedDataScript && ((SharedDataScript)sf).SourceTypeName == this.GetType().FullName);
                if (((SharedDataScript)currSettings).SymbolName == Symbol.SymbolName && Period.ToString() == ((SharedDataScript)currSettings).Timeframe)
                {
                    return;
                }
            }
            var trends = liveChart.trendlines;
            var zones = liveChart.zones;
            // Only the first entry typed "sma" feeds the 50 SMA overlay.
            var sma50 = liveChart.ema50sma?.FirstOrDefault(x => x.type == "sma");
            var lastCandle = liveChart.lastCandle;
            var pa_momentum = liveChart.pa_momentum;
            var targetAdded = false;
            var supp = liveChart.support;
            var stopLossAdded = false;
            var current = liveChart.currentCandle;
            var currentCandleAdded = false;
            var em = liveChart.ema;
            var sm = liveChart.sma;


            // The script records the URI, this column's type name, symbol and timeframe, and the
            // check above compares those on later calls.
            SharedDataScript script = Helper.SharedDataHelper.Create(
                uri: _SharedDataProviderCategory.URI,
                sourceTypeName: this.GetType().FullName,
                assemblyName: "ValbeZa.ZendaRia",
                hasTrendlines: trends != null,
                hasZones: zones != null,
                templateName: "Default",
                timeframe: Period.ToString(),
                symbolName: Symbol.SymbolName
                );

            // When the helper cannot build a script, nothing is attached or started.
            if (script == null)
            {
                return;
            }

            if (trends != null)
            {
                Helper.SharedDataHelper.AddTrendlinesScript(script, trends);
            }
            if (zones != null)
            {
                Helper.SharedDataHelper.AddZonesScript(script, zones);
                // The target overlay is derived from the zones, so it appears only when zones
                // exist.
                Helper.SharedDataHelper.AddTargetScript(script, zones, ref targetAdded);
            }
            if (sma50 != null)
            {
                Helper.SharedDataHelper.Add50SmaScript(script, sma50);
            }
            // Adds a long stop loss only when support lies below the last close: support 1.10 with
            // close 1.12 adds it, support 1.13 does not.
            if (supp != null && lastCandle != null)
            {
                if (supp.price < lastCandle.c)
                {
                    Helper.SharedDataHelper.AddLongStopLossScript(script, supp, ref stopLossAdded);
                }
            }
            if (pa_momentum != null)
            {
                Helper.SharedDataHelper.AddMomentumScript(script, pa_momentum);
            }
            if (current != null)
            {
                Helper.SharedDataHelper.AddCurrentCandleScript(script, current, ref currentCandleAdded);
            }
            // Either list may be missing; a null list adds no averages.
            if (em?.Count > 0 || sm?.Count > 0)
            {
                // Each average gets its color and label from its index: 0 red First, 1 blue
                // Second, 2 green-yellow Third, 3 purple Fourth, and every index from 4 on aqua
                // Fifth, so a sixth average looks like the fifth.
                int j;
                // When em is null, em?.Count is a null int? and the comparison is false, so the
                // loop does not run.
                for (j = 0; j < em?.Count; j++)
                {
                    System.Drawing.Color color = new System.Drawing.Color();
                    String timeframe = "First";
                    switch (j)
                    {
                        case 0: color = System.Drawing.Color.Red; timeframe = "First"; break;
                        case 1: color = System.Drawing.Color.Blue; timeframe = "Second"; break;
                        case 2: color = System.Drawing.Color.GreenYellow; timeframe = "Third"; break;
                        case 3: color = System.Drawing.Color.Purple; timeframe = "Fourth"; break;
                        default: color = System.Drawing.Color.Aqua; timeframe = "Fifth"; break;
                    }
                    // The helper returns the script to carry forward, so its result replaces
                    // script.
                    script = Helper.SharedDataHelper.AddEMAsScript(script, em[j], color, timeframe, j);
                }
                // SMAs reuse the same index-to-color map, so the first EMA and the first SMA are
                // both red.
                for (j = 0; j < sm?.Count; j++)
                {
                    System.Drawing.Color color = new System.Drawing.Color();
                    String timeframe = "First";
                    switch (j)
                    {
                        case 0: color = System.Drawing.Color.Red; timeframe = "First"; break;
                        case 1: color = System.Drawing.Color.Blue; timeframe = "Second"; break;
                        case 2: color = System.Drawing.Color.GreenYellow; timeframe = "Third"; break;
                        case 3: color = System.Drawing.Color.Purple; timeframe = "Fourth"; break;
                        default: color = System.Drawing.Color.Aqua; timeframe = "Fifth"; break;
                    }
                    script = Helper.SharedDataHelper.AddSMAsScript(script, sm[j], color, timeframe, j);
                }
            }

            // The script is registered on the chart before it is started.
            chart.AdditionalScriptFrameworks.Add(script);
            ScriptingServices.StartScriptEx(chart, script);
        }


        public override object Clone()
        {
            // Copies the chart handle onto the clone explicitly.
            var clone = base.Clone() as SharedDataColumn;
            clone.Chart = Chart;
            return clone;
        }

        #region Context MenuItem
        public virtual System.Windows.Forms.ToolStripMenuItem CreateMenuItem()
        {
            return null;
        }

        public virtual void ReleaseMenuItem(System.Windows.Forms.ToolStripMenuItem a)
        {
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
        }
        private void OnSubMenuItemClick(object sender, EventArgs e)
        {
        }

        #endregion


        public override string FormatValue(object value)
        {
            // String format shows the value's text, or an empty string for null; other formats use
            // the base formatting.
            if (ColumnFormatType == ColumnFormatType.String)
            {
                return (value != null) ? value.ToString() : string.Empty;
            }
            else
            {
                return base.FormatValue(value);
            }
        }

        /// <summary>
        /// Validates the data
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public virtual bool ValidData(ISharedInstrDepData a)
        {
            return true;
        }

        private void OnLoadCompleted(Task obj)
        {
        }

        private void OnLoadFailed(Task obj)
        {
        }
    }
}
