using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.API.Backtesting.DataStores;
using ValbeZa.API.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;

namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// The backtest window: a strategy of the user build, an instrument and the backtesting settings with the strategy's
    /// parameters; Start loads the instrument's daily history from the history manager (or the bars or ticks of a chosen
    /// file), backtests the strategy on it, and lists the closed trades with the run's statistics.
    /// </summary>
    internal sealed class CtlBacktest : AlroniaBaseUserControl, IWorkspaceItem
    {
        private readonly ICore _core;
        private readonly ComboBox _strategies = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180, Name = "Strategies" };
        private readonly Button _instrumentButton = new Button { Text = "Instrument...", AutoSize = true, Name = "Instrument" };
        private readonly Button _fileButton = new Button { Text = "Bars/ticks file...", AutoSize = true, Name = "BarsFile" };
        private readonly Button _startButton = new Button { Text = "Start", AutoSize = true, Name = "Start" };
        private readonly Label _statistics = new Label { Dock = DockStyle.Bottom, Height = 44, Name = "Statistics" };
        private readonly DataGridView _trades = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, Name = "Trades", AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly PropertyGrid _settingsGrid = new PropertyGrid { Dock = DockStyle.Right, Width = 260, ToolbarVisible = false };
        private Instrument _instrument;
        private BacktestRunner _runner;
        private BacktestingSettings _settings;
        /// <summary>
        /// The chosen strategy, whose parameters the grid edits; each run backtests copies of it.
        /// </summary>
        private IStrategy _strategy;
        private string _strategyName;

        public CtlBacktest(ICore core)
        {
            _core = core;
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            top.Controls.Add(new Label { Text = "Strategy", AutoSize = true, Margin = new Padding(3, 8, 3, 3) });
            top.Controls.Add(_strategies);
            top.Controls.Add(_instrumentButton);
            top.Controls.Add(_fileButton);
            top.Controls.Add(_startButton);
            foreach (var column in new[] { "#", "Side", "Entry time", "Entry", "Exit time", "Exit", "Quantity", "Profit" })
                _trades.Columns.Add(column, column);
            Settings = new BacktestingSettings();
            Controls.Add(_trades);
            Controls.Add(_settingsGrid);
            Controls.Add(_statistics);
            Controls.Add(top);
            Size = new System.Drawing.Size(900, 500);

            var apiManager = core.ApiManager as ApiManager;
            if (apiManager != null)
                _strategies.Items.AddRange(apiManager.GetNames(APIType.Strategy).Cast<object>().ToArray());
            _strategies.SelectedIndexChanged += (s, e) => SelectStrategy(_strategies.SelectedItem as string);
            if (_strategies.Items.Count > 0)
                _strategies.SelectedIndex = 0;
            _instrumentButton.Click += (s, e) => SelectInstrument(core.InstrumentManager != null ? core.InstrumentManager.SelectInstrument() : null);
            _fileButton.Click += (s, e) => SelectBarsFile();
            _startButton.Click += (s, e) => Start();
        }

        /// <summary>
        /// The settings the grid shows, with the chosen strategy's parameters.
        /// </summary>
        public BacktestingSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                ShowSettings();
            }
        }

        private void ShowSettings()
        {
            _settingsGrid.SelectedObject = new Controls.BacktestingSettingsPropertyProvider(new Controls.BacktestingSettingsWrapper(_settings, _strategy));
        }

        /// <summary>
        /// The last run's result; null until a run is done.
        /// </summary>
        public BacktestStatisticResult Result { get; private set; }

        public event EventHandler BacktestDone;

        public void SelectInstrument(Instrument instrument)
        {
            if (instrument == null)
                return;
            _instrument = instrument;
            _instrumentButton.Text = instrument.Symbol;
        }

        /// <summary>
        /// The CSV bars file (Date, Open, High, Low, Close, Volume columns) or ticks file (Date, Time, Trade and, if it has
        /// them, Bid, Ask, Volume columns) a run reads instead of the history; the settings' data source then is
        /// FileWithBars or FileWithTicks, as the dialog's file type.
        /// </summary>
        public string BarsFile { get; private set; }

        private void SelectBarsFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "CSV bars (*.csv;*.gz)|*.csv;*.gz|CSV ticks (*.csv;*.gz)|*.csv;*.gz|All files|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                BarsFile = dialog.FileName;
                Settings.DataSourceType = dialog.FilterIndex == 2 ? BacktestingDataSourceType.FileWithTicks : BacktestingDataSourceType.FileWithBars;
                _fileButton.Text = System.IO.Path.GetFileName(BarsFile);
            }
        }

        public void SelectStrategy(string name)
        {
            _strategies.SelectedItem = name;
            if (name != null && name != _strategyName)
            {
                _strategyName = name;
                _strategy = _core.ApiManager.CreateStrategy(name);
                if (_settings != null)
                    ShowSettings();
            }
        }

        /// <summary>
        /// Backtests the chosen strategy through the runner on the instrument's daily bars of the settings' range (the
        /// last 300 days when it has none), which each of the runner's backtesters loads from the history manager, or
        /// on the bars of the chosen file.
        /// </summary>
        public void Start()
        {
            if (_instrument == null)
            {
                _statistics.Text = Resources.Str_CtlBacktest_NoSelectedInstruments4Backtest ?? "Select an instrument to backtest on.";
                return;
            }
            var strategy = _strategy;
            if (strategy == null || (_core.HistoryManager == null && BarsFile == null))
                return;
            _startButton.Enabled = false;
            _statistics.Text = "Loading " + _instrument.Symbol + "...";
            Exception error = null;
            var files = new BacktestRunnerProvider.FilesSourceParameters { Path = BarsFile, FileTimeFrame = Plugins.TimeFrame.Day1 };
            var runner = new BacktestRunnerProvider(_core).CreateRunner(strategy, Settings, BarsFile != null ? Settings.DataSourceType : BacktestingDataSourceType.Datafeed,
                new IInstrument[] { _instrument }, Plugins.TimeFrame.Day1, files);
            runner.Error += (s, e) => error = e.Exception;
            runner.ResultSetChanged += (s, e) =>
            {
                if (e.State == BacktestingState.Done)
                    BeginInvoke((Action)(() => ShowResult(error, runner.ResultSet.OfType<BacktestStatisticResult>().FirstOrDefault() ?? new BacktestStatisticResult())));
            };
            _runner = runner;
            runner.Start();
        }

        private void ShowResult(Exception exception, BacktestStatisticResult result)
        {
            _startButton.Enabled = true;
            Result = result;
            _trades.Rows.Clear();
            foreach (var trade in result.ClosedTrades)
                _trades.Rows.Add(trade.Id, trade.OriginType, trade.CreatedDateTime.ToShortDateString(), trade.EntryPrice.ToString("0.####"),
                    trade.LastChangeDateTime.ToShortDateString(), trade.ExitPrice.ToString("0.####"), trade.Quantity, trade.ClosedProfitLoss.ToString("0.##"));
            _statistics.Text = exception != null ? exception.Message : string.Format(
                "Trades: {0}   Winners: {1}   Losers: {2}   Net profit: {3:0.##}   Gross profit: {4:0.##}   Gross loss: {5:0.##}   Profit factor: {6:0.##}   Max drawdown: {7:0.##}",
                result.ClosedTrades.Count, result.WinningTrades, result.LosingTrades, result.NetProfit, result.GrossProfit, result.GrossLoss, result.ProfitFactor, result.MaxDrawDown);
            BacktestDone?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return new IWorkspaceItem[0]; }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new Controls.BacktestWorkspaceItem { BacktestingSettings = Settings };
        }
    }
}
