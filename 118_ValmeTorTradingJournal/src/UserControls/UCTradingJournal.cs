using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValmeTor.TradingJournal;
using ValmeTor.TradingJournal.Summary;
using ValmeTor.TradingJournal.TradeCollection;

namespace ValbeZa.UserControls
{
    /// <summary>
    /// The trading journal's window: the journal's trades (closed trades of the accounts, kept in the
    /// ValmeTor database) that the current template's filters select, one row each with its account,
    /// instrument, side, size, entry and exit, profit, strategy tag and notes. A trade that closes while
    /// the window is open is added to it. Its Summary tab shows the same trades as charts: won and lost,
    /// long and short, profit by day and by month, the best and worst instruments, the strategy tags' ranking, each instrument's key metrics (open and closed trades, costs) and
    /// the trades one a page, each on its trade page (its fills, profit, risk and excursions).
    /// </summary>
    internal sealed class UCTradingJournal : AlroniaBaseUserControl
    {
        private readonly ICore _core;
        private readonly TradingJournalWorkspaceItemState _state;
        private readonly DataGridView _grid;
        private readonly List<SummaryControl> _summaries = new List<SummaryControl>();

        public UCTradingJournal(ICore core, TradingJournalWorkspaceItemState state)
        {
            _core = core;
            _state = state;

            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Name = "grdTrades",
            };
            foreach (var column in new[] { "Entry time", "Exit time", "Account", "Instrument", "Side", "Size", "Entry price", "Exit price", "Profit", "Strategy tag", "Notes" })
                _grid.Columns.Add(column.Replace(" ", ""), column);
            var summary = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 2, Name = "tlpSummary" };
            for (var i = 0; i < 4; i++)
                summary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / 4));
            for (var i = 0; i < 2; i++)
                summary.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            _summaries.AddRange(new SummaryControl[]
            {
                new CtlWinLoss(core), new CtlShortLongTrades(core), new CtlPeriodPnL(core, PeridPnL.Daily),
                new CtlPeriodPnL(core, PeridPnL.Monthly), new CtlBestPerformers(core), new CtlStrategyRanking(core),
                new CtlKeyMetrics(core), new CtlTradeCollection(core),
            });
            foreach (var control in _summaries)
            {
                control.Dock = DockStyle.Fill;
                summary.Controls.Add(control);
            }
            var tabs = new TabControl { Dock = DockStyle.Fill, Name = "tabJournal" };
            tabs.TabPages.Add("Trades");
            tabs.TabPages.Add("Summary");
            tabs.TabPages[0].Controls.Add(_grid);
            tabs.TabPages[1].Controls.Add(summary);
            Controls.Add(tabs);

            if (_core.TradingManager != null)
                _core.TradingManager.TradeState += OnTradeState;
            LoadJournal();
        }

        /// <summary>
        /// The window's state: its template and workspace.
        /// </summary>
        public TradingJournalWorkspaceItemState State
        {
            get { return _state; }
        }

        /// <summary>
        /// The journal's rows as shown.
        /// </summary>
        public DataGridView Grid
        {
            get { return _grid; }
        }

        /// <summary>
        /// Shows the journal's trades that the window's template selects; without a template, all of them.
        /// </summary>
        public void ApplyCurrentTemplate()
        {
            LoadJournal();
        }

        private TradingJournalDataQuerySettings GetQuerySettings()
        {
            var template = _state.Template;
            return new TradingJournalDataQuerySettings
            {
                EntryDateFrom = template != null ? template.EntryDateFrom.Date : TradingJournalManager.DtMinDate,
                EntryDateTo = template != null ? template.EntryDateTo.Date : DateTime.MaxValue.Date,
                EntryTimeFrom = template != null ? template.EntryTimeFrom : TradingJournalManager.MinTime,
                EntryTimeTo = template != null ? template.EntryTimeTo : TradingJournalManager.MaxTime,
                DateFieldName = template != null && template.DateRangeFilterType == DateRangeFilterType.ExitTime ? "ExitTime" : null,
                Direction = template != null ? template.Direction : PositionType.Off,
                Accounts = template?.Accounts,
                EntryNames = template?.Entries,
                ExitNames = template?.Exits,
                Types = template?.InstrymentTypes,
                TimeFrames = template?.TimeFrames,
            };
        }

        private void LoadJournal()
        {
            List<TradingJournalItem> items;
            try
            {
                items = new TradingJournalDbWorker(_core).GetTradingJournalData(GetQuerySettings());
            }
            catch (Exception exception)
            {
                _core.Log?.InfoException("TradingJournal", exception);
                return;
            }

            _grid.Rows.Clear();
            foreach (var item in items)
            {
                var state = item.TradeState;
                item.Rnr = _grid.Rows.Add(
                    state.EntryTimestamp.ToString("g", CultureInfo.CurrentCulture),
                    state.ExitTimestamp.ToString("g", CultureInfo.CurrentCulture),
                    item.AccountName,
                    state.Instrument?.Symbol,
                    item.Position,
                    item.Size,
                    state.EntryPrice,
                    state.ExitPrice,
                    item.ProfitValue.ToString("N2", CultureInfo.CurrentCulture),
                    item.StrategyTag,
                    state.TradeCommentPreview);
            }
            foreach (var control in _summaries)
                control.Update(items);
        }

        private void OnTradeState(object sender, TradingTradeStateEventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke((Action)LoadJournal);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _core.TradingManager != null)
                _core.TradingManager.TradeState -= OnTradeState;
            base.Dispose(disposing);
        }
    }
}
