using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Helper.TradingManager.Statistics;

namespace ValmeTor.TradingJournal.Summary
{
    /// <summary>
    /// Presents an overview over the traded instruments and some key-metrics about them.
    /// </summary>
    internal class CtlKeyMetrics : SummaryControl, IStatisticProvider
	{
		private IList<IStatisticResult> _statisticResults;

	    private readonly SummaryController _controller = new SummaryController("KeyMetrics");

		/// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ValbeZa.Controls.AlroniaDataGridView KeyMetricsDataGridView;
        private DataGridViewTextBoxColumn SymbolColumn;
        private DataGridViewTextBoxColumn OpenTradesColumn;
        private DataGridViewTextBoxColumn FullTradesColumn;
        private DataGridViewTextBoxColumn CostColumn;

	    /// <summary>
	    /// Initializes a new instance of the <see cref="CtlKeyMetrics"/> class.
	    /// </summary>
	    /// <param name="core">valbeza core</param>
	    public CtlKeyMetrics(ICore core)
            : base(core)
        {
            InitializeComponent();
		}

		/// <summary>
		/// Called in order to update this summary control with a current dataset.
		/// </summary>
		/// <param name="data">data to show in this summary control</param>
		public override void Update(IEnumerable<TradingJournalItem> data)
        {
            // One statistic result is built per instrument, and the list is kept so GetResultSet
            // can return it later.
            _statisticResults =
                data
                .GroupBy(x => x.Instrument)
                .Select(x => CalculateStatistics(x.Key, x))
                .ToList();

            // Rows are cleared before refilling, so repeated updates do not stack duplicates.
            KeyMetricsDataGridView.Rows.Clear();

            // Results with a null or empty InstrumentName are left out of the table.
            var statistics = _statisticResults
                .Where(x => !string.IsNullOrEmpty(x.InstrumentName))
                .ToArray();

            // The "TOTAL" row goes first; its costs are the sum over every row in statistics, the
            // total row's own value left out.
            var result = statistics.FirstOrDefault(x => x.InstrumentName.Equals("TOTAL"));
            if (result != null)
            {
                KeyMetricsDataGridView.Rows.Add(
                    result.InstrumentName,
                    result.OpenTradesCount,
                    result.TradesCount,
                    statistics.Where(x => x.InstrumentName != "TOTAL").Sum(x => x.TradingCosts));
            }

            // Every other instrument follows with its own costs; the name match is exact and
            // case-sensitive, so a differently cased total is listed as an ordinary row.
            foreach (var stat in statistics.Where(x => x.InstrumentName != "TOTAL"))
            {
                KeyMetricsDataGridView.Rows.Add(
                    stat.InstrumentName,
                    stat.OpenTradesCount,
                    stat.TradesCount,
                    stat.TradingCosts);
            }

            // Reapplying the grid's current sort order keeps the user's chosen sort after the rows
            // are rebuilt.
            SortDataGridView(KeyMetricsDataGridView.SortOrder);
            ProgressChanged?.Invoke(this, EventArgs.Empty);
        }

		/// <summary>
		/// Gets the statistic provider
		/// </summary>
		ICore IStatisticProvider.Core => Core;

        /// <summary>
        /// Creates a trades statistic result processor.
        /// </summary>
        /// <returns>trades statistic result processor</returns>
        public IStatisticResultProcessor CreateStatisticResultProcessor()
        {
            return new TradesStatisticResultProcessor();
        }

        /// <summary>
        /// Gets a result collection, consisting of statistics for each trading symbol
        /// and their total results.
        /// 
        /// Will be null, if no call to Update(..) has been executed.
        /// </summary>
        /// <returns>IList&lt;IStatisticResult&gt;</returns>
        public IList<IStatisticResult> GetResultSet()
        {
            // Returns a copy so callers cannot change the stored list; this is null until Update
            // has run.
            return _statisticResults?.ToList();
        }

        /// <summary>
        /// Gets the ITradingTrade.IsSnapshotTrade state.
        /// </summary>
        /// <returns>TradePerformanceViewType</returns>
        public TradePerformanceViewType GetViewType()
        {
            // Both snapshot and non-snapshot trades are requested from the statistics side.
            return TradePerformanceViewType.Both;
        }

        /// <summary>
        /// Returns a filter for flat trades.
        /// </summary>
        /// <returns>an filter for flat trades</returns>
        public Func<ITradingTrade, bool> GetTradesFilter()
        {
            // No trade is filtered out.
            return x => true;
        }


        /// <summary>
        /// Raised when Update has rebuilt the results.
        /// </summary>
        public event EventHandler ProgressChanged;

        /// <summary>
        /// The journal's trades come from no single run or account (no account: a summary's money tooltips stay empty).
        /// </summary>
        public Schedule Schedule { get; } = new Schedule(new Portfolio(null));

        public CurrenciesResolver CurrenicesResolver { get; } = new CurrenciesResolver();

        public FormatResolver FormatResolver { get; } = new FormatResolver();

        /// <summary>
        /// Sorts the grid again by its sorted column in the order given; unsorted, it stays as filled.
        /// </summary>
        private void SortDataGridView(SortOrder order)
        {
            var column = KeyMetricsDataGridView.SortedColumn;
            if (column != null && order != SortOrder.None)
                KeyMetricsDataGridView.Sort(column, order == SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
        }

	    /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.KeyMetricsDataGridView = new ValbeZa.Controls.AlroniaDataGridView();
			this.SymbolColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OpenTradesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FullTradesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CostColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();

			((System.ComponentModel.ISupportInitialize)(this.KeyMetricsDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// KeyMetricsDataGridView
			// 
			this.KeyMetricsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.KeyMetricsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;

			this.KeyMetricsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
					this.SymbolColumn,
					this.OpenTradesColumn,
					this.FullTradesColumn,
					this.CostColumn
			});

			this.KeyMetricsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KeyMetricsDataGridView.Location = new System.Drawing.Point(5, 5);
			this.KeyMetricsDataGridView.Name = "KeyMetricsDataGridView";

			this.KeyMetricsDataGridView.ReadOnly = true;

			this.KeyMetricsDataGridView.Size = new System.Drawing.Size(240, 150);
			this.KeyMetricsDataGridView.TabIndex = 0;
			// 
			// SymbolColumn
			// 
			this.SymbolColumn.HeaderText = "Instrument";
			this.SymbolColumn.Name = "Instrument";
			// 
			// OpenTradesColumn
			// 
			this.OpenTradesColumn.HeaderText = "Open Trades";
			this.OpenTradesColumn.Name = "Open Trades";
			// 
			// FullTradesColumn
			// 
			this.FullTradesColumn.HeaderText = "Full Trades";
			this.FullTradesColumn.Name = "Full Trades";
			// 
			// CostColumn
			// 
			this.CostColumn.HeaderText = "Costs";
			this.CostColumn.Name = "Costs";
			// 
			// CtlKeyMetrics
			// 
			this.Controls.Add(this.KeyMetricsDataGridView);
			this.Name = "CtlKeyMetrics";
			this.Size = new System.Drawing.Size(240, 240);

			((System.ComponentModel.ISupportInitialize)(this.KeyMetricsDataGridView)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Builds statistics for a single instrument from the items grouped under it.
		/// </summary>
		private IStatisticResult CalculateStatistics(Instrument a, IEnumerable<TradingJournalItem> b)
		{
				// Trades are kept only when both the item and the trade match the instrument. Each
				// trade is loaded as closed, and snapshot trades are dropped. A missing point
				// value defaults to 1, so points and money values then scale one to one, for
				// example 5 points give 5.
				var result = new TradesStatisticValueProcessor()
                                     .Process(
									b.Where(x => x.Instrument.IsEqual(a))
										.Select(x => x.Trade)
                                        .Where(x => x != null && x.Instrument.IsEqual(a))
                                        .Select(
                                            x => new StatisticsTradingTrade(
                                                x,  b.Where(y => !y.Empty))
                                                        .LoadTradeState(TradeState.Closed))
                                        .Where(x => ((ITradingTrade)x).IsSnapshotTrade == false)
                                        .Select(
                                            x => new TradingTradeEx(
                                                x, x.TradeState,
                                                x.ProfitLossInPoints,
                                                x.Initialrisk,
                                                x.PositionSize,
                                                x.ProfitLossInMonetaryValue,
                                                x.Direction == PositionType.Long,
                                                x.Runup,
                                                x.Drawdown,
                                                x.ImpliedCommission,
                                                x.ContractDetails.PointValue.GetValueOrDefault(1),
                                                null))
                                        .Where(x => x != null)
                                        .ToList());
				return result;
		}
	}
}
