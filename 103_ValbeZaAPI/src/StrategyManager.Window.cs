using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// The strategy manager's side of its window (CtlStrategyManager): the list of the strategies it started, stopped
    /// ones included until the user removes or clears them, the events the window follows, and the window itself as
    /// the plug-in's workspace item.
    /// </summary>
    public sealed partial class StrategyManager : IPluginWorkspace
    {
        /// <summary>
        /// The backtest's time-frame manager; the strategies of this manager run in real time (TimeFrameManager).
        /// </summary>
        internal static readonly TimeFrameManager Backtest = new TimeFrameManager();
        private readonly TimeFrameManager _realtime = new TimeFrameManager { StartDate = DateTime.Now };
        private readonly List<RunningStrategy> _shown = new List<RunningStrategy>();
        private readonly InstrumentManagers _instrumentManagers = new InstrumentManagers();

        internal event EventHandler<RunningStrategyEventArgs> RunningStrategyStarted;
        internal event EventHandler<RunningStrategyEventArgs> RunningStrategyStopped;
        internal event EventHandler<RunningStrategyEventArgs> RunningStrategyPropertyChanged;
        internal event EventHandler<RunningStrategyEventArgs> RunningStrategyRemoving;
        internal event EventHandler<RunningStrategyEventArgs> RunningStrategyRemoved;
        internal event EventHandler<TradeEventArgs> TradeAdded;
        internal event EventHandler<TradeEventArgs> TradeSubmitted;

        internal TimeFrameManager TimeFrameManager { get { return _realtime; } }

        /// <summary>
        /// Adds the instruments of a backtest strategy to the backtest's instruments; RemoveInstrumentManager takes them
        /// away.
        /// </summary>
        internal InstrumentManagerAction AddInstrumentManager { get { return new InstrumentManagerAction(l => _instrumentManagers.Backtest.Add(l)); } }
        internal InstrumentManagerAction RemoveInstrumentManager { get { return new InstrumentManagerAction(l => _instrumentManagers.Backtest.Remove(l)); } }

        internal InstrumentManagers GetInstrumentManager()
        {
            return _instrumentManagers;
        }

        /// <summary>
        /// No strategy is registered by a licence or started by data mining in this program.
        /// </summary>
        internal static IRunningStrategy GetRegisteredRunningStrategy()
        {
            return null;
        }

        internal static IRunningStrategy GetDataMiningRunningStrategy()
        {
            return null;
        }

        /// <summary>
        /// The strategies the window lists: running ones and stopped ones not yet removed.
        /// </summary>
        internal IEnumerable<IRunningStrategy> GetRunningStrategies()
        {
            lock (_sync)
                return _shown.ToList();
        }

        internal void SetInitiallyShown(IRunningStrategy strategy, bool shown)
        {
            var running = strategy as RunningStrategy;
            if (running != null)
                running.InitiallyShown = shown;
        }

        /// <summary>
        /// Shows the strategy's chart when it has one.
        /// </summary>
        internal void UserShowStrategy(IRunningStrategy strategy, bool backtest)
        {
            var chart = (strategy as RunningStrategy)?.Chart;
            var form = (chart as Control)?.FindForm();
            if (form != null)
                form.Activate();
        }

        internal void PerformStrategiesSort()
        {
            lock (_sync)
                _shown.Sort((a, b) => a.Id.CompareTo(b.Id));
        }

        /// <summary>
        /// Rows of the other mode than the selected one are hidden; this manager has the real-time mode only, so each
        /// row is refreshed.
        /// </summary>
        internal void UpdateVisibilityBySelectedMode()
        {
            foreach (var strategy in GetRunningStrategies())
                RunningStrategyPropertyChanged?.Invoke(this, new RunningStrategyEventArgs(strategy));
        }

        /// <summary>
        /// Starts the strategy of a running strategy made by the caller on the strategy's instrument and time frame.
        /// </summary>
        internal bool StartCustomRunningStrategy(RunningStrategy running, bool wait)
        {
            var strategy = running.StrategyBase;
            return strategy != null && Start(running, strategy.Instrument, strategy.TimeFrameEx, null, null) != null;
        }

        /// <summary>
        /// Stops the strategy and takes it off the list.
        /// </summary>
        internal void RemoveRunningStrategy(IRunningStrategy strategy)
        {
            var running = strategy as RunningStrategy;
            if (running == null)
                return;
            RunningStrategyRemoving?.Invoke(this, new RunningStrategyEventArgs(running));
            StopStrategy(running);
            lock (_sync)
                _shown.Remove(running);
            RunningStrategyRemoved?.Invoke(this, new RunningStrategyEventArgs(running));
        }

        /// <summary>
        /// Takes the stopped strategies off the list.
        /// </summary>
        internal void UserClearStrategies()
        {
            foreach (var strategy in GetRunningStrategies().Where(s => s.Disposed).ToList())
                RemoveRunningStrategy(strategy);
        }

        internal void ShowExportPage(ScriptableDataGridViewExportPage page)
        {
            page.Export();
        }

        /// <summary>
        /// A strategy's state changed: the window repaints its row and colour.
        /// </summary>
        internal void NotifyRunningStatus(RunningStrategy running, bool started)
        {
            (started ? RunningStrategyStarted : RunningStrategyStopped)?.Invoke(this, new RunningStrategyEventArgs(running));
        }

        private void OnStrategyTrade(RunningStrategy running, ITradingTrade trade)
        {
            if (running != null && trade != null)
                TradeAdded?.Invoke(this, new TradeEventArgs(trade, true) { TradeBase = new RunningStrategyTradeBase(running, trade) });
        }

        private void OnStrategyOrderSubmitted(ITradingOrder order)
        {
            var running = RunningStrategies.Cast<RunningStrategy>().FirstOrDefault(r => r.StrategyBase.GetOrder(order) != null);
            var trade = running == null ? null : Core.TradingManager.GetOpenedTrade(running.Strategy.Account, running.Instrument);
            if (trade != null)
                TradeSubmitted?.Invoke(this, new TradeEventArgs(trade, true) { TradeBase = new RunningStrategyTradeBase(running, trade) });
        }

        #region IPluginWorkspace

        public IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            return new CtlStrategyManager(this, state as StrategyManagerWorkspaceItemState) { Text = Name };
        }

        public void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
        }

        public BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            return null;
        }

        #endregion
    }

    internal sealed partial class RunningStrategy
    {
        internal bool InitiallyShown;
        internal IChart Chart;

        internal bool IsInitiallyShown()
        {
            return InitiallyShown;
        }

        /// <summary>
        /// The profit of the strategy's trades since it started, the open one included.
        /// </summary>
        internal double GetSessionBalance()
        {
            return StrategyBase.Trades.Where(t => t.CreatedDateTime >= StartDateTime).Sum(t => t.ProfitLoss) + StrategyBase.Trade.ProfitLoss;
        }

        /// <summary>
        /// The profit of the strategy's closed trades on the time frame.
        /// </summary>
        internal double GetClosedBalance(ITimeFrame timeFrame)
        {
            return StrategyBase.Trades.Where(t => t.CreatedDateTime >= StartDateTime && (t.TimeFrame == null || Equals(t.TimeFrame, timeFrame))).Sum(t => t.ClosedProfitLoss);
        }
    }

    internal static class RunningStrategyBalance
    {
        public static double GetSessionBalance(this IRunningStrategy strategy)
        {
            return (strategy as RunningStrategy)?.GetSessionBalance() ?? 0;
        }

        public static double GetClosedBalance(this IRunningStrategy strategy, ITimeFrame timeFrame)
        {
            return (strategy as RunningStrategy)?.GetClosedBalance(timeFrame) ?? 0;
        }
    }

    /// <summary>
    /// The start of the period that strategies calculate from: the manager's start for real-time strategies.
    /// </summary>
    internal sealed class TimeFrameManager
    {
        public DateTime StartDate { get; set; }
    }

    /// <summary>
    /// The instruments of the backtest; a datafeed playback keeps its own (DatafeedPlaybackInstrumentManager).
    /// </summary>
    internal class BacktestInstrumentManager
    {
        private readonly HashSet<IInstrument> _instruments = new HashSet<IInstrument>();

        public IEnumerable<IInstrument> GetInstruments()
        {
            lock (_instruments)
                return _instruments.ToList();
        }

        public void Add(IEnumerable<IInstrument> instruments)
        {
            lock (_instruments)
                _instruments.UnionWith(instruments);
        }

        public void Remove(IEnumerable<IInstrument> instruments)
        {
            lock (_instruments)
                _instruments.ExceptWith(instruments);
        }
    }

    internal sealed class DatafeedPlaybackInstrumentManager : BacktestInstrumentManager
    {
    }

    internal sealed partial class InstrumentManagers
    {
        public readonly BacktestInstrumentManager Backtest = new BacktestInstrumentManager();
    }

    internal sealed class InstrumentManagerAction
    {
        private readonly Action<List<IInstrument>> _action;

        public InstrumentManagerAction(Action<List<IInstrument>> action)
        {
            _action = action;
        }

        public void Start(List<IInstrument> instruments, bool wait)
        {
            _action(instruments);
        }
    }

    /// <summary>
    /// A strategy that trades in the backtest on the instruments it connects.
    /// </summary>
    public abstract class BacktestStrategyBase : StrategyBase
    {
    }

    /// <summary>
    /// A strategy calculated on its instrument and time frame: the window's rows name them.
    /// </summary>
    public abstract partial class CalculatedStrategyBase : IndicatorStrategyBase
    {
        public Tuple<IInstrument, ITimeFrame> GetInstrumentAndTimeFrame(string instrumentName, string timeFrameName)
        {
            var instrument = Instrument;
            var timeFrame = (this as IStrategy)?.TimeFrameEx;
            if (instrument == null || timeFrame == null || instrument.Name != instrumentName || timeFrame.ToString() != timeFrameName)
                return null;
            return Tuple.Create(instrument, timeFrame);
        }
    }

    /// <summary>
    /// A trade of a running strategy, as the manager's trade events carry it.
    /// </summary>
    internal sealed class RunningStrategyTradeBase
    {
        public RunningStrategyTradeBase(IRunningStrategy runningStrategy, ITradingTrade trade)
        {
            RunningStrategy = runningStrategy;
            Trade = trade;
        }

        public IRunningStrategy RunningStrategy { get; private set; }
        public ITradingTrade Trade { get; private set; }
    }

    /// <summary>
    /// The workspace item that holds strategy windows and their chart.
    /// </summary>
    public class StrategiesWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId { get { return StrategyManager.PluginId; } }
        public IInstrument ChartInstrument { get; set; }
        public ITimeFrame ChartTimeFrame { get; set; }
        public bool Backtest { get; set; }
    }

    /// <summary>
    /// How the window's strategy profit column counts: the session's balance, or the closed trades' on the row's
    /// time frame.
    /// </summary>
    internal enum ProfitOfStrategyDisplayMode
    {
        Session,
        ClosedDelta
    }

    internal enum ProfitMappingKey
    {
        None,
        BuyGreen,
        SellRed
    }

    /// <summary>
    /// The colours of the strategy window's rows.
    /// </summary>
    internal static class ColorHelper
    {
        public static readonly Color RunningStrategyRunning = Color.FromArgb(220, 245, 220);
        public static readonly Color RunningStrategyNotRunning = Color.FromArgb(235, 235, 235);

        public static class ProfitMapping
        {
            public static readonly Dictionary<ProfitMappingKey, Color> Node = new Dictionary<ProfitMappingKey, Color>
            {
                { ProfitMappingKey.None, SystemColors.Window },
                { ProfitMappingKey.BuyGreen, Color.FromArgb(200, 240, 200) },
                { ProfitMappingKey.SellRed, Color.FromArgb(250, 210, 210) }
            };
        }
    }

    /// <summary>
    /// What a row drag carries: the running strategy.
    /// </summary>
    internal sealed class DGVDragData
    {
        public DGVDragData(object data, DragDropEffects effects)
        {
            Data = data;
            Effects = effects;
        }

        public object Data { get; private set; }
        public DragDropEffects Effects { get; private set; }
    }

    /// <summary>
    /// Exports a grid's rows to a CSV file that the user picks.
    /// </summary>
    internal sealed class ScriptableDataGridViewExportPage
    {
        private readonly DataGridView _grid;
        private readonly string _title;

        public ScriptableDataGridViewExportPage(DataGridView grid, string title)
        {
            _grid = grid;
            _title = title;
        }

        public void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = (string.IsNullOrEmpty(_title) ? "Export" : _title) + ".csv" })
            {
                if (dialog.ShowDialog(_grid.FindForm()) != DialogResult.OK)
                    return;
                System.IO.File.WriteAllLines(dialog.FileName, ToLines());
            }
        }

        internal IEnumerable<string> ToLines()
        {
            var columns = _grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !(c is DataGridViewButtonColumn)).OrderBy(c => c.DisplayIndex).ToList();
            yield return string.Join(";", columns.Select(c => c.HeaderText));
            foreach (DataGridViewRow row in _grid.Rows)
                yield return string.Join(";", columns.Select(c => Convert.ToString(row.Cells[c.Index].Value)));
        }
    }

    /// <summary>
    /// The stop button column of the strategy window.
    /// </summary>
    internal sealed class DataGridViewStopColumn : DataGridViewButtonColumn
    {
        public DataGridViewStopColumn()
        {
            Text = "Stop";
            UseColumnTextForButtonValue = true;
        }
    }

    internal static class ControlInvokeExtensions
    {
        public static void InvokeSafe(this Control control, Action action)
        {
            if (control.IsDisposed)
                return;
            if (control.InvokeRequired)
                control.BeginInvoke(action);
            else
                action();
        }

        public static bool IsAttachedTo(this DataGridViewRow row, DataGridView grid)
        {
            return row.DataGridView == grid && row.Index >= 0;
        }

        /// <summary>
        /// Copies the selected cells to the clipboard.
        /// </summary>
        public static void Copy(this DataGridView grid)
        {
            var content = grid.GetClipboardContent();
            if (content != null)
                Clipboard.SetDataObject(content);
        }

        public static bool VisibleInWorkspace(this Control control)
        {
            return control.Visible && control.FindForm() != null;
        }
    }
}
