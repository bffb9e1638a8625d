using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.WatchManager
{
	public partial class WatchControl : AlroniaBaseUserControl, IWatchComponent, IWorkspaceItem, ITemplatable, IApiCalculationManager, IColumnSettings, IInstrumentConnector
	{
        public void UnsubscribeAll()
		{
		}

		private void AddSubscription(string objectName, Instrument objParameter)
		{
		}

		private void RemoveSubscription(string objectName, Instrument objParameter)
		{
		}

		public int AddColumn(IColumn column, int? displayIndex = null)
		{
			return 0;
		}

		public void EditColumns(IEnumerable<IColumn> columns)
		{
		}

		public void RemoveColumn(int index)
		{
		}

		public void RemoveColumn(IColumn column)
		{
		}

		public void RemoveColumns(Predicate<IColumn> predicate)
		{
		}

		public bool IsColumnVisible(int index)
		{
			return true;
		}

		public void SetColumnVisible(int index, bool visible)
		{
		}

		public void SetMarkColor(int index, Color color)
		{
		}

		public void MarkItem(bool fromContextMenu)
		{
		}

		public void ResetMarkedItem()
		{
		}

        private void RefreshColumn(int mode)
        {
        }

        internal void ExchangeColumns(int first, int second)
		{
		}

		public IList<Instrument> SubscribedInstruments
		{
			get
			{
				return null;
			}
		}

		public IInstrument SelectedInstrument
		{
			get
			{
				return null;
			}

			set
			{
			}
		}

		private void SetInstrumentSelection(IInstrument instrument, bool raiseEvent)
		{
		}

		public IList<Instrument> SelectedInstruments
		{
			get
			{
				return null;
			}
		}

		public IList<Instrument> Instruments
		{
			get
			{
				return null;
			}
		}

		public IList<IInstrumentsList> InstrumentsLists
		{
			get
			{
				return null;
			}
		}

		public IRow SelectedRow
		{
			get
			{
				return null;
			}
		}

		public IList<IRow> SelectedRows
		{
			get
			{
				return null;
			}
		}

		public bool UserTradeColors
		{
			get
			{
				return true;
			}

			set
			{
			}
		}

		public WatchComponentWorkspaceSaveSubItems SaveSubItems
		{
			get
			{
				return saveSubItems;
			}

			set
			{
			}
		}

		public bool ContainsInstrument(IInstrument instrument)
		{
			return true;
		}

		public void UpdateUsedInstrumentsList(bool isTabNameOriginal, string oldInstrumentList)
		{
		}

		public IRow GetRowByInstrument(IInstrument instrument)
		{
			return null;
		}

		public void SetCellColor(IRow row, int cellIndex, Color color)
		{
		}

		public IEnumerable<int> GetSymbolColumnsIndex()
		{
			return null;
		}

		public Rectangle GetColumnBounds(int columnIndex)
		{
			return new Rectangle();
		}

		public bool SelectRow(int index)
		{
			return true;
		}

		public bool UnselectRow(int index)
		{
			return true;
		}

		public IListChartGroup ListChartGroup
		{
			get
			{
				return null;
			}

			set
			{
			}
		}

		public IList<IColumn> Columns
		{
			get
			{
				return null;
			}
		}

		public IList<WatchComponentColumn> AnalyserColumns
		{
			get
			{
				return null;
			}
		}

		public IList<IRow> Rows
		{
			get
			{
				return null;
			}
		}

		public int ColumnsCount
		{
			get
			{
				return 0;
			}
		}

		public int RowsCount
		{
			get
			{
				return 0;
			}
		}

		public DataGridViewCellStyle DefaultCellStyle
		{
			get
			{
				return null;
			}
		}

		public WatchComponentType WatchType
		{
			get
			{
				return DIgssKr0Kp;
			}

			set
			{
			}
		}

		private void UpdateLayout()
		{
		}

		private void ApplyColumnWidths(IReadOnlyList<float> filles)
		{
		}

		public float[] CurrentColumnsFillWidth
		{
			get
			{
				return null;
			}

			set
			{
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
		}

		private void SubscribedInstruments_OnColDeleted(IEnumerable<string> delKeys)
		{
		}

		private void OnInstrumentChanged(IInstrument instrument)
        {

		}

		private void ClearSelection()
		{
		}

		private void ResetLayout()
		{
		}

		private void RefreshLayout()
		{
		}

		private void OnSettingsChanged2(object sender, EventArgs e)
		{
		}

		private void OnColumnsChanged(object sender, EventArgs e)
		{
		}

		private void OnAccountChanged(object sender, AccountChangedEventArgs e)
		{
		}

		private void OnDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
		{
		}

		private void OnTradeOpened(object sender, TradeEventArgs e)
		{
		}

		private void OnTradeClosed(object sender, TradeEventArgs e)
		{
		}

		private void OnTradeUpdated(object sender, TradeEventArgs e)
		{
		}

		private void OnPositionChanged(IInstrument instrument, PositionType type)
		{
		}

		private bool TryGetPosition(IInstrument instrument, out int row)
		{
			// C# requires every out parameter to be assigned before the method returns, so row is
			// set first on every path.
			row = 0;
			return true;
		}

		private void OnOrderFilled(object sender, OrderEventArgs e)
		{
		}

		private void OnOrderCancelled(object sender, OrderEventArgs e)
		{
		}

		private void OnOrderUpdated(object sender, OrderEventArgs e)
		{
		}

		private void UpdateInstrumentState(IInstrument instrument, int columnIndex, bool fromCellEditing)
		{
		}

		private int CountSelectedRows()
        {
			return 0;
        }

		private Instrument GetInstrumentAt(int rowIndex)
		{
			return null;
		}

        private int GetVisibleRowCount()
        {
            return 0;
        }

        private IColumn GetColumnAt(int columnIndex)
		{
			return null;
		}

        private WatchComponentColumn DataGridGetColumn(int columnIndex)
        {
            return null;
        }

        private int GetSelectedCount()
		{
			return 0;
		}

		private IRow GetRowAt(int index)
		{
			return null;
		}

		private void OnViewLoaded(object sender, EventArgs e)
		{
		}

		private void OnDatafeedConnected(object sender, DatafeedConnectedEventArgs e)
		{
		}

		private void OnDatafeedUpdate(DatafeedEventArgs e)
		{
		}

		private void OnDatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs e)
		{
		}

		private static int CalculateBarCount(ITimeFrame period, int value)
		{
			return 0;
		}

		private void RefreshData()
		{
		}

		private System.Drawing.Color GetDefaultMarkColor()
		{
			return Color.Empty;
		}

		private bool IsInstrumentSubscribed(Instrument instrum)
		{
			return true;
		}

		public bool MoveRowTo(IRow row, int targetRowIndex)
		{
			return true;
		}

        private WatchControl.ColumnCell GetSeriesContext(int row, int col)
        {
            return null;
        }

        private ColumnBase GetSavedColumnFromColumn(int columnIndex)
        {
            return null;
        }

        private void OnWatchReady(object sender, EventArgs e)
        {
        }

        private void ApplyCellStyle(WatchControl.ColumnCell cell, Color bkgrndColor, Color foreColor, Font font, string label)
        {

        }

        private List<EditableColumn> GetEditableColumnList()
        {
            return null;
        }

        private void SetEditableColumns(List<EditableColumn> list)
        {
        }

        private static Color GetSymbolColor(Color color)
		{
			return Color.Empty;
		}

        private bool TryShowColumn(ColumnBase column, int? displayIndex = null)
        {
            return true;
        }

        private DataGridViewColumn CreateGridColumn(ColumnBase column)
        {
            return null;
        }

        private static bool IsColumnEditable(ColumnBase column)
        {
            return true;
        }

        private bool TrySetColumnPosition(ColumnBase column, int? displayIndex = null, bool updateTcp = true)
        {
            return true;
        }

        private void RebuildColumns()
        {
        }

        private void UpdateColumnVisibility(List<ColumnBase> columnsToUpdate, bool hideSymbolColumn)
        {
        }

        private void ApplyGridSettings()
        {
        }

        private void SaveColumnLayout()
        {
        }

        private void LoadColumnLayout()
        {
        }

        private void ApplyColumnContext(WatchControl.WatchRow row, bool refresh)
        {
        }

        private bool HasPendingChanges()
        {
            return true;
        }

        private void ScrollToRow(int rowIndex)
        {
        }

        private List<WatchControl.InstrumentBars> GetCachedSeries()
        {
            return null;
        }

        private void SetCachedSeries(List<WatchControl.InstrumentBars> series)
        {
        }

        private void LoadBarsSeries(WatchControl.ColumnCell cell, List<BarsSeriesInfo> seriesInfos)
        {
        }

        private static bool IsSeriesLoaded(WatchControl.ColumnCell cell)
        {
            return true;
        }

        private WatchControl.InstrumentBars FindCachedSeries(WatchControl.ColumnCell cell, IInstrument instrument, ITimeFrame timeFrame, out bool needFullCalc)
        {
            // needFullCalc is an out parameter, so it must be assigned on every path before the
            // method returns.
            needFullCalc = false;
            return null;
        }

        private void RefreshSeries()
        {
        }

		private void OnLevel1Quote(Level1Quote quote)
		{
		}

		private void UpdateLevel1Quote(Level1Quote quote)
		{
		}

		private void OnLevel2Update(DatafeedLevel2Update update, Operation operation)
		{
		}

        private void OnAlertTriggered(object sender, AlertEventArgs e)
		{
		}

		private void OnInstrumentsListChanged(object sender, InstrumentsListEventArgs e)
		{
		}

		/// <summary>
		/// Callers cannot await an async void method, so any exception it raises goes to the
		/// synchronization context instead of to the caller.
		/// </summary>
		private async void CalculateRank(IInstrumentsList instrumentsList)
		{
		}

		private void OnRankingUpdated(object sender, EventArgs e)
        {
        }

		private void ClearCaches()
		{
		}

		private bool MatchesFilter(WatchControl.ColumnInfo columnInfo)
        {
            return true;
        }

		private void NotifyRowsChanged()
        {
        }

		private void CommitEdits()
		{
		}

        private void OnCellValueChanged(object sender, DataGridViewCellValueEventArgs e)
        {
        }

        private void OnCellToolTipNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
        }

		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
		}

		private static bool MatchesColumnContext(int columnIndex, WatchControl.WatchRow row)
		{
			return true;
		}

		private static WatchControl.ColorPalette GetColumnInfo(WatchControl.WatchRow row)
		{
			return null;
		}

		private void OnCellValueEdited(object sender, DataGridViewCellValueEventArgs e)
		{
		}

		private void OnErrorOccurred(Exception ex)
        {
        }

		private void OnCellValueStored(object sender, DataGridViewCellValueEventArgs e)
		{
		}

		private void OnCellValuePulled(DataGridViewCellValueEventArgs dataGridEvent)
		{
		}

		private void OnCellValueValidated(DataGridViewCellValueEventArgs dataGridEvent)
		{
		}

		private void OnCellEditCanceled(object sender, DataGridViewCellCancelEventArgs e)
		{
		}

        private bool SelectRowIfNeeded(int rowIndex, int columnIndex, DataGridViewCellStyle cellStyle = null)
        {
            return true;
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void SetCellFocus(int rowIndex, int columnIndex)
        {
        }

        private IEnumerable<IColumn> GetAllColumns()
        {
            return null;
        }
    }
}
