using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.API.Properties;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	internal partial class CtlStrategyManager
	{
		/// <summary>
		/// Windows that may be unregistered from the manager's list of open strategy windows.
		/// </summary>
		private static readonly HashSet<CtlStrategyManager> Registered = new HashSet<CtlStrategyManager> ();
		private const string ProfitLossFormat = "N2";
		private ProfitOfStrategyDisplayMode displayMode = ProfitOfStrategyDisplayMode.Session;

		/// <summary>
		/// The state of the workspace item that holds this window; a strategies workspace carries its chart.
		/// </summary>
		internal WorkspaceItemState ParentWorkspaceItemState { get; set; }

		private ProfitOfStrategyDisplayMode DisplayMode { get { return displayMode; } }

		private void InitializeComponent ()
		{
			components = new Container ();
			dgvMain = new AlroniaDataGridView ();
			icmMain = new AlroniaContextMenu ();
			DgvMainSelectAllItem = new NCommand ("Select all");
			DgvMainCopyItem = new NCommand ("Copy");
			DgvMain_AddCommand = new NCommand ("Add");
			DgvMain_RemoveCommand = new NCommand ("Remove");
			DgvMain_ClearCommand = new NCommand ("Clear stopped strategies");
			DgvMain_ExportCommand = new NCommand ("Export...");
			var showCommand = new NCommand ("Show");
			atPLUpdate = new AlroniaTimer (components) { Interval = 1000 };
			StartedAt = new DataGridViewTextBoxColumn { Name = "StartedAt", HeaderText = "Started at" };
			toolTip = new DataGridViewTextBoxColumn { Name = "Strategy", HeaderText = "Strategy" };
			Total = new DataGridViewTextBoxColumn { Name = "Total", HeaderText = "State" };
			Instrument = new DataGridViewTextBoxColumn { Name = "Instrument", HeaderText = "Instrument" };
			TimeFrame = new DataGridViewTextBoxColumn { Name = "TimeFrame", HeaderText = "Time frame" };
			BarCount = new DataGridViewTextBoxColumn { Name = "BarCount", HeaderText = "Bars" };
			EntryTime = new DataGridViewTextBoxColumn { Name = "EntryTime", HeaderText = "Entry time" };
			EntryPricePosition = new DataGridViewTextBoxColumn { Name = "EntryPricePosition", HeaderText = "Entry price" };
			ProfitOfPosition = new DataGridViewTextBoxColumn { Name = "ProfitOfPosition", HeaderText = "Position P/L" };
			ProfitOfStrategy = new DataGridViewTextBoxColumn { Name = "ProfitOfStrategy", HeaderText = "Strategy P/L" };
			StopCol = new DataGridViewStopColumn { Name = "Stop", HeaderText = "" };
			lcc = new AlroniaLinkedChartControl ();
			SuspendLayout ();

			dgvMain.AllowUserToAddRows = false;
			dgvMain.AllowUserToDeleteRows = false;
			dgvMain.ReadOnly = true;
			dgvMain.RowHeadersVisible = false;
			dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			dgvMain.Columns.AddRange (new DataGridViewColumn[] { StartedAt, toolTip, Total, Instrument, TimeFrame, BarCount, EntryTime, EntryPricePosition, ProfitOfPosition, ProfitOfStrategy, StopCol });
			dgvMain.ContextMenuStrip = icmMain;
			dgvMain.MouseMove += dgvMain_MouseMove;
			dgvMain.QueryContinueDrag += dgvMain_QueryContinueDrag;
			dgvMain.CellClick += dgvMain_CellMouseClick;
			dgvMain.CellContentClick += dgvMain_CellContentClick;

			icmMain.Commands.AddRange (new[] { showCommand, DgvMainSelectAllItem, DgvMainCopyItem, DgvMain_AddCommand, DgvMain_RemoveCommand, DgvMain_ClearCommand, DgvMain_ExportCommand });
			icmMain.BeforePopup += icmMain_Popup;
			showCommand.Click += MouseoverContextCommand_Click;
			DgvMainSelectAllItem.Click += DgvMainSelectAllItem_Click;
			DgvMainCopyItem.Click += DgvMainCopyItem_Click;
			DgvMain_AddCommand.Click += DgvMain_AddCommand_Click;
			DgvMain_RemoveCommand.Click += DgvMain_RemoveCommand_Click;
			DgvMain_ClearCommand.Click += DgvMain_ClearCommand_Click;
			DgvMain_ExportCommand.Click += DgvMain_ExportCommand_Click;
			// Without a core the timer's own clock runs on this thread and raises Elapsed.
			atPLUpdate.Elapsed += RefreshPLData;
			atPLUpdate.Enabled = true;

			lcc.Dock = DockStyle.Fill;
			lcc.SetLinkedControl (dgvMain, GetInstrumentAndTimeFrame, GetTimeRange);
			Controls.Add (lcc);
			Name = "CtlStrategyManager";
			Size = new Size (760, 260);
			ResumeLayout (false);
		}

		/// <summary>
		/// The stop button stops the row's strategy, after a confirmation when it holds an open trade.
		/// </summary>
		private void dgvMain_CellContentClick (object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex != StopCol.Index)
				return;
			if (!(dgvMain.Rows [e.RowIndex].Tag is RunningStrategy rs) || rs.Disposed)
				return;
			var strategy = rs.StrategyBase;
			var hasTrade = strategy.Account != null && rs.Instrument != null && strategyManager.Core.TradingManager.GetOpenedTrade (strategy.Account, rs.Instrument) != null;
			if (hasTrade && MessageBox.Show (this, string.Format (Resources.CtlStrategyManager_StopStrategyWithTradeConfirmation, strategy.Name), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			strategyManager.StopStrategy (rs);
		}

		/// <summary>
		/// The row of a strategy, made when it has none; null for a strategy without its strategy object.
		/// </summary>
		private DataGridViewRow CreateRow (IRunningStrategy runningStrategy)
		{
			if (runningStrategy.Strategy == null)
				return null;
			if (rows.TryGetValue (runningStrategy, out DataGridViewRow row))
				return row;
			row = new DataGridViewRow ();
			row.CreateCells (dgvMain);
			row.Tag = runningStrategy;
			dgvMain.Rows.Add (row);
			rows [runningStrategy] = row;
			return row;
		}

		/// <summary>
		/// Writes the strategy's state, position and profit into its row, making the row first when it has none.
		/// </summary>
		private void UpdateRow (IRunningStrategy runningStrategy)
		{
			Action update = delegate {
				var row = CreateRow (runningStrategy);
				if (row == null)
					return;
				var rs = runningStrategy as RunningStrategy;
				var strategy = runningStrategy.Strategy;
				row.Cells [StartedAt.Index].Value = runningStrategy.StartDateTime.ToString ("g");
				row.Cells [toolTip.Index].Value = strategy.Name;
				row.Cells [Total.Index].Value = runningStrategy.Disposed ? "Stopped" : (runningStrategy.BackgroundRunning ? Resources.CtlStrategyManager_Background : Resources.CtlStrategyManager_Active);
				row.Cells [Instrument.Index].Value = rs?.Instrument?.Name;
				row.Cells [TimeFrame.Index].Value = rs?.TimeFrame?.ToString ();
				row.Cells [BarCount.Index].Value = rs?.BarCount;
				var position = rs?.StrategyBase.Trade;
				var open = position != null && position.Quantity != 0;
				row.Cells [EntryTime.Index].Value = open ? position.CreatedDateTime.ToString ("g") : null;
				row.Cells [EntryPricePosition.Index].Value = open ? position.AvgPrice.ToString (rs.Instrument.PriceFormat) : null;
				row.Cells [ProfitOfPosition.Index].Value = open ? position.ProfitLoss.ToString (ProfitLossFormat) : null;
				row.DefaultCellStyle.BackColor = runningStrategy.Disposed ? ColorHelper.RunningStrategyNotRunning : ColorHelper.RunningStrategyRunning;
				UpdateProfit (runningStrategy, row);
			};
			InvokeIfNeccessary (update);
		}

		/// <summary>
		/// Keeps the rows in the order of the grid's sorted column, else in the order the strategies started.
		/// </summary>
		private void SortRows ()
		{
			Action sort = delegate {
				sortRequired = false;
				if (dgvMain.SortedColumn != null)
					dgvMain.Sort (dgvMain.SortedColumn, dgvMain.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
			};
			InvokeIfNeccessary (sort);
		}

		/// <summary>
		/// Runs the pending row actions: each strategy of the manager that has no row yet gets one.
		/// </summary>
		private void RunActions (Action<Action> run)
		{
			foreach (var rs in strategyManager.GetRunningStrategies ().Where (s => !rows.ContainsKey (s)).ToList ())
				run (() => AddRow (rs));
		}

		private bool IsSuspended ()
		{
			return IsDisposed || IsClosed;
		}

		private static void Unregister (CtlStrategyManager control)
		{
			lock (Registered)
				Registered.Remove (control);
		}

		private void ApplyState (StrategyManagerWorkspaceItemState state)
		{
			displayMode = state.UsePLPercent ? ProfitOfStrategyDisplayMode.Session : ProfitOfStrategyDisplayMode.ClosedDelta;
		}

		/// <summary>
		/// In debug mode the strategy ids show in the strategy column.
		/// </summary>
		private void ApplyDebugMode ()
		{
			toolTip.HeaderText = "Strategy (id)";
		}

		private void InvokeIfNeccessary (Action method, string caller = null)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
				BeginInvoke (method);
			else
				method ();
		}
	}

	/// <summary>
	/// The debug mode of the program: on while a debugger is attached.
	/// </summary>
	internal static class DebugMode
	{
		public static bool IsActive { get { return System.Diagnostics.Debugger.IsAttached; } }
	}

	/// <summary>
	/// A context menu whose items are brought up to date for the row under it before it shows.
	/// </summary>
	internal sealed class AlroniaContextMenu : NContextMenu
	{
		public void UpdateItems ()
		{
			OnOpening (new CancelEventArgs ());
		}
	}
}
