namespace ValbeZa.Plugins
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	/// <summary>
	/// The common control that will be used for all types of watch components (Watch, Column Analyzer, List Chart Group)
	/// </summary>
	public interface IWatchComponent : IWorkspaceItem, IControl, IDisposable, ITemplatable
	{
		/// <summary>
		/// Returns a bool so the caller can tell whether the instrument was actually added to the
		/// watch.
		/// </summary>
		bool Subscribe(IInstrument instrument);
		void Unsubscribe(IInstrument instrument);
		void UnsubscribeAll();
		/// <summary>
		/// Returns the index the column ended up at; a null displayIndex leaves the placement to
		/// the implementation.
		/// </summary>
		int AddColumn(IColumn column, int? displayIndex = null);
		void EditColumns(IEnumerable<IColumn> columns);
		void RemoveColumn(int index);
		void RemoveColumn(IColumn column);
		/// <summary>
		/// Removes every column the predicate matches, so a predicate that always returns true
		/// empties the column set.
		/// </summary>
		void RemoveColumns(Predicate<IColumn> predicate);

		/// <summary>
		/// Column visibility is addressed by index, so indices shift after AddColumn or
		/// RemoveColumn calls.
		/// </summary>
		bool IsColumnVisible(int index);
		void SetColumnVisible(int index, bool visible);

		#region Properties

		IApiCalculationManager CalculationManager { get; }

		/// <summary>
		/// Settable so the host can swap the policy that decides which subscriptions, column edits
		/// and sorts users may make.
		/// </summary>
		IWatchControlController Controller { get; set; }

		/// <summary>
		/// Gets or sets the selected instrument.
		/// </summary>
		/// <value>
		/// The selected instrument.
		/// </value>
		IInstrument SelectedInstrument { get; set; }

		/// <summary>
		/// Gets the selected instruments.
		/// </summary>
		/// <value>
		/// The selected instruments.
		/// </value>
		IList<Instrument> SelectedInstruments { get; }

		/// <summary>
		/// Gets the instruments.
		/// </summary>
		/// <value>
		/// The instruments.
		/// </value>
		IList<Instrument> Instruments { get; }

		/// <summary>
		/// Instrument List Templates
		/// </summary>
		/// <value>
		/// The instruments lists.
		/// </value>
		IList<IInstrumentsList> InstrumentsLists { get; }

		/// <summary>
		/// Set when the watch drives a list chart group.
		/// </summary>
		IListChartGroup ListChartGroup { get; set; }

		/// <summary>
		/// Instrument List
		/// The item that holds the instruments in escort tube
		/// </summary>
		/// <value>
		/// The instrument list.
		/// </value>
		IList<Instrument> SubscribedInstruments { get; }

		/// <summary>
		/// Gets the columns.
		/// </summary>
		/// <value>
		/// The columns.
		/// </value>
		IList<IColumn> Columns { get; }

		/// <summary>
		/// Column descriptions used by the analyser form of the watch, separate from the live
		/// IColumn list.
		/// </summary>
		IList<WatchComponentColumn> AnalyserColumns { get; }

		/// <summary>
		/// Gets the rows.
		/// </summary>
		/// <value>
		/// The rows.
		/// </value>
		IList<IRow> Rows { get; }

		/// <summary>
		/// A single selected row; SelectedRows covers multi-selection.
		/// </summary>
		IRow SelectedRow { get; }

		/// <summary>
		/// Gets the selected rows.
		/// </summary>
		/// <value>
		/// The selected rows.
		/// </value>
		IList<IRow> SelectedRows { get; }

		/// <summary>
		/// Gets the columns count.
		/// </summary>
		/// <value>
		/// The columns count.
		/// </value>
		int ColumnsCount { get; }

		/// <summary>
		/// Gets the rows count.
		/// </summary>
		/// <value>
		/// The rows count.
		/// </value>
		int RowsCount { get; }

		/// <summary>
		/// Whether trading related colors should be applied (giving the trade states more priority than normal coloring)
		/// </summary>
		bool UserTradeColors { get; set; }

		/// <summary>
		/// Gets the default cell style.
		/// </summary>
		/// <value>
		/// The default cell style.
		/// </value>
		DataGridViewCellStyle DefaultCellStyle { get; }

		/// <summary>
		/// Distinguishes plain watch, column analyzer and list chart group uses of the same
		/// component.
		/// </summary>
		WatchComponentType WatchType { get; set; }

		/// <summary>
		/// Controls which sub-items go into the workspace when the watch is saved.
		/// </summary>
		WatchComponentWorkspaceSaveSubItems SaveSubItems { get; set; }

		#endregion Properties
		#region Methods

		/// <summary>
		/// Determines whether the watch contains the specified instrument.
		/// </summary>
		/// <param name="instrument">The instrument.</param>
		/// <returns>
		///   <c>true</c> if the specified instrument contains instrument; otherwise, <c>false</c>.
		/// </returns>
		bool ContainsInstrument(IInstrument instrument);

		/// <summary>
		/// Gets the row by instrument.
		/// </summary>
		/// <param name="instrument">The instrument.</param>
		IRow GetRowByInstrument(IInstrument instrument);

		/// <summary>
		/// Gets the selected instruments.
		/// </summary>
		IEnumerable<Instrument> GetSelectedInstruments();

		/// <summary>
		/// Gets the column bounds.
		/// </summary>
		/// <param name="columnIndex">Index of the column.</param>
		Rectangle GetColumnBounds(int columnIndex);

		/// <summary>
		/// Selects the row.
		/// </summary>
		/// <param name="index">The index.</param>
		bool SelectRow(int index);

		/// <summary>
		/// Unselects the row.
		/// </summary>
		/// <param name="index">The index.</param>
		bool UnselectRow(int index);

		/// <summary>
		/// Sets the color of the mark.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="color">The color.</param>
		void SetMarkColor(int index, Color color);

		/// <summary>
		/// Reloads the watch.
		/// </summary>
		void ReloadWatch();

		/// <summary>
		/// Restores stored column widths.
		/// </summary>
		void RestoreColumnWight();

		/// <summary>
		/// Reloads the instrument lists currently selected for the watch without blocking the UI
		/// thread.
		/// </summary>
		Task ReloadSelectedInstrumentListsAsync();

		Task ReloadInstrumentListAsync(IInstrumentsList list);

		void MarkItem(bool fromContexMenu);

		void ResetMarkedItem();

		/// <summary>
		/// Sorts the column.
		/// </summary>
		/// <param name="columnIndex">Index of the column.</param>
		/// <param name="sortOrder">The sort order.</param>
		/// <param name="force">Whether to force the sorting in the Order Handler</param>
		/// <param name="resetIfEqual">Whether to reset the sorting if the column is already sorted (used for external sorting)</param>
		bool SortColumn(int columnIndex, SortOrder? sortOrder, bool force = false, bool resetIfEqual = false);

		/// <summary>
		/// Moves a row to the specified index
		/// </summary>
		/// <param name="row"></param>
		/// <param name="targetRowIndex">The index to move the row to</param>
		/// <returns>True if successful, false otherwise</returns>
		bool MoveRowTo(IRow row, int targetRowIndex);

		/// <summary>
		/// isTabNameOriginal and oldInstrumentList let the implementation relate a renamed list to
		/// its previous name.
		/// </summary>
		void UpdateUsedInstrumentsList(bool isTabNameOriginal, string oldInstrumentList);

		void SetSocialTradingTradeRootButtonState(bool isEnable);

		void SetCellColor(IRow row, int cellIndex, Color color);

		IEnumerable<int> GetSymbolColumnsIndex();

		/// <summary>
		/// One fill-width weight per column; the array length is expected to follow the column
		/// count.
		/// </summary>
		float[] CurrentColumnsFillWidth { get; set; }
		#endregion Methods

		#region Events

		/// <summary>
		/// Subscription, column and selection changes are reported through these events, so
		/// listeners need not poll the lists.
		/// </summary>
		event EventHandler<InstrumentRowEventArgs> InstrumentSubscribed;
		event EventHandler<InstrumentRowEventArgs> InstrumentUnsubscribed;
		event EventHandler<InstrumentPauseEventArgs> InstrumentPaused;
		event EventHandler<ColumnEventArgs> ColumnAdded;
		event EventHandler<ColumnEventArgs> ColumnRemoved;
		event EventHandler ColumnsEdited;
		event EventHandler<InstrumentRowEventArgs> SelectedInstrumentChanged;
		event EventHandler<CellEditedEventArgs> CellEditedByUser;
		event EventHandler<ColumnEventArgs> CellClick;

		#endregion Events
	}
}
