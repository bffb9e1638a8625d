/*
 * Wraps the chart of a backtest control. The constructor creates or loads the chart through the
 * parent's repository, strips its series, registers it with the window state and subscribes to its
 * history-request and candle-selection events. When backtest settings exist, it also docks the
 * chart and limits its history according to the host's chart range mode. History requests and
 * date-range changes are re-raised as this controller's own events. A candle selection writes a
 * trigger bar, or a pending prompt, into the parent's text box and persists it.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting.Controls
{
    internal sealed class ChartController
    {
        #region Variables
        private readonly CtlBacktest _parent;
        private IChart _chart;
        #endregion

        #region Events
        public event EventHandler<HistoryRequestChangedEventArgs> HistoryRequestChanged;
        public event EventHandler<ChartRangeEventArgs> ChartRangeChanged;
        #endregion

        #region Properties
        public IChart Chart => _chart;

        public ITimeFrame TimeFrame
        {
            get => _chart.TimeFrame;
            set => _chart.TimeFrame = value;
        }

        public IInstrument Instrument
        {
            get => _chart.Instrument;
            set => _chart.Instrument = value;
        }
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Passes chart id 0 and no states, so this overload always creates a new chart.
        /// </summary>
        public ChartController(CtlBacktest parent)
            : this(parent, 0, null)
        {
        }

        public ChartController(CtlBacktest parent, int chartId, IDictionary<int, IWorkspaceItem> states)
        {
            _parent = parent;

            string workspaceId = _parent.GetParentWorkspaceId();
            // Zero means no stored chart, so one is created. Any other id loads that chart from
            // the repository.
            if (chartId == 0)
                _chart = _parent.BacktestRepository.CreateChart(_parent, workspaceId);
            else
                _chart = _parent.BacktestRepository.LoadChart(_parent, workspaceId, chartId);

            // Loaded charts are cleared as well, so the chart starts with no line or bar series in
            // either case.
            _chart.RemoveAllLineSeries();
            _chart.RemoveAllBarSeries();
            _chart.ShortName = CtlBacktest.CHART_SHORT_NAME;
            _parent.WindowState.AddChart(_chart, states);
            _chart.HistoryRequestChanged += HistoryRequestChange;
            _chart.CandleSelected += ChartCandleSelected;

            // Without settings, the chart stays registered and wired but is neither docked nor
            // history-limited.
            if (_parent.BacktestSettings == null)
                return;

            _chart.Dock = ChartDocking.Fill;

            // A limit applies only if at least one date is set. Both dates at DateTime.MinValue
            // means no range.
            if (_parent.BacktestSettings.StartDate > DateTime.MinValue || _parent.BacktestSettings.EndDate > DateTime.MinValue)
            {
                // If the host settings or their General section are null, no limit is set.
                if (Plugins.Host.Settings?.General != null)
                {
                    switch ((ChartRangeMode)Plugins.Host.Settings.General.ChartRangeMode)
                    {
                        case ChartRangeMode.Continuous:
                        case ChartRangeMode.Periodic:
                            _chart.SetHistoryLimit(_parent.BacktestSettings.StartDate,
                                _parent.BacktestSettings.EndDate);
                            break;
                        default:
                            _chart.SetHistoryLimit(_parent.BacktestSettings.EndDate);
                            break;
                    }
                }
            }
        }
        #endregion

        #region Event Handlers
        private void HistoryRequestChange(object sender, HistoryRequestChangedEventArgs e)
        {
            HistoryRequestChanged?.Invoke(this, e);
        }

        private void ChartCandleSelected(object sender, EventArgs e)
        {
            ChartObjectsController controller = new ChartObjectsController(_chart);

            // Only exactly one trade object yields a trigger bar. Zero or several show the
            // pending-selection prompt instead. The text box and the persisted value always
            // receive the same string.
            if (controller.TradeChartObjects.Count == 1)
            {
                _parent.TbTriggerBar.Text = controller.TradeChartObjects[0].TriggerBar.ToString();
                _parent.PersistValue(nameof(_parent.TbTriggerBar), controller.TradeChartObjects[0].TriggerBar.ToString());
            }
            else
            {
                _parent.TbTriggerBar.Text = Strings.LangPendingSelectCandle;
                _parent.PersistValue(nameof(_parent.TbTriggerBar), Strings.LangPendingSelectCandle);
            }
        }
        #endregion

        #region Methods
        public void Update()
        {
            _chart.Update();
        }

        public void SetDateRange(DateTime startDate, DateTime endDate)
        {
            // Listeners are notified before the chart's limit is changed.
            ChartRangeChanged?.Invoke(this, new ChartRangeEventArgs(startDate, endDate));
            _chart.SetHistoryLimit(startDate, endDate);
        }
        #endregion
    }
}
