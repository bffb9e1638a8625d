/*
 * Shows the strategy manager's running strategies in a grid, one row per strategy, with the
 * strategy stored in the row's Tag and indexed in the rows dictionary. On load the control
 * subscribes to the manager's strategy and trade events, fills the grid from the manager's current
 * list and starts the atPLUpdate timer. RefreshPLData rewrites the profit column and re-sorts. On
 * close the control unsubscribes, stops the timer, saves the grid layout and clears each listed
 * strategy's initially-shown flag. Context-menu commands add, remove, clear or export strategies,
 * and the grid layout round-trips through StrategyManagerWorkspaceItemState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using ValbeZa.Helper;
using Nevron.UI.WinForm.Controls;


namespace ValbeZa.API
{
	internal partial class CtlStrategyManager : AlroniaBaseUserControl, IWorkspaceItem
	{
		private readonly StrategyManager strategyManager;
		/// <summary>
		/// Maps each running strategy to its grid row. UpdateProfit and the started/stopped
		/// handlers index it directly, so a strategy without an entry throws KeyNotFoundException
		/// there.
		/// </summary>
		private readonly Dictionary<IRunningStrategy, DataGridViewRow> rows = new Dictionary<IRunningStrategy, DataGridViewRow> ();
		private readonly HashSet<ITradingTrade> trades = new HashSet<ITradingTrade> ();
		private readonly List<IInstrumentHolder> instrumentHolders = new List<IInstrumentHolder> ();
		/// <summary>
		/// When true, OnClosed and Save call Unregister. Only OnClosed resets it to false.
		/// </summary>
		private bool isRegistered;
		private DataGridViewRow mouseOverRow;
		/// <summary>
		/// Checked at the end of UpdateProfit, so a single profit change can trigger a re-sort on
		/// its own.
		/// </summary>
		private bool sortRequired;
		private int mouseOverRowIndex;

		#region Forms Designer

		private System.ComponentModel.IContainer components;
		private ValbeZa.Controls.AlroniaDataGridView dgvMain;
		private NContextMenu icmMain;
		private NCommand DgvMainSelectAllItem;
		private NCommand DgvMainCopyItem;
		private ValbeZa.Controls.AlroniaTimer atPLUpdate;
		private NCommand DgvMain_AddCommand;
		private NCommand DgvMain_RemoveCommand;
		private NCommand DgvMain_ClearCommand;
		private NCommand DgvMain_ExportCommand;
		private System.Windows.Forms.DataGridViewTextBoxColumn StartedAt;
		private System.Windows.Forms.DataGridViewTextBoxColumn Total;
		private System.Windows.Forms.DataGridViewTextBoxColumn Instrument;
		private System.Windows.Forms.DataGridViewTextBoxColumn TimeFrame;
		private System.Windows.Forms.DataGridViewTextBoxColumn BarCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn EntryTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn EntryPricePosition;
		private System.Windows.Forms.DataGridViewTextBoxColumn ProfitOfPosition;
		private System.Windows.Forms.DataGridViewTextBoxColumn ProfitOfStrategy;
		private System.Windows.Forms.DataGridViewTextBoxColumn toolTip;
		private DataGridViewStopColumn StopCol;
		private AlroniaLinkedChartControl lcc;

		#endregion

		#region Constructors

		// ReSharper disable once UnusedMember.Local
		private IRunningStrategy RegisteredRunningStrategy { get { return StrategyManager.GetRegisteredRunningStrategy (); } }

		// ReSharper disable once UnusedMember.Local
		private IRunningStrategy DataMiningRunningStrategy { get { return StrategyManager.GetDataMiningRunningStrategy (); } }

		/// <summary>
		/// Builds the control without restored state. Rows appear only once OnLoad runs.
		/// </summary>
		public CtlStrategyManager (StrategyManager strategyManager)
		{
			this.strategyManager = strategyManager;
			InitializeComponent ();
		}

		/// <summary>
		/// Returns DateTimeRange.Empty when the row is not tied to a calculated strategy or the
		/// names cannot be resolved; else the time from the strategy's start until now.
		/// </summary>
		private DateTimeRange GetTimeRange (System.Windows.Forms.DataGridViewRow row)
		{
			var dt = GetInstrumentAndTimeFrame (row);
			if (dt != null)
				return new DateTimeRange (((IRunningStrategy) row.Tag).StartDateTime, DateTime.Now);
			return DateTimeRange.Empty;
		}

		/// <summary>
		/// Resolves the names in the row's Instrument and TimeFrame cells through the strategy.
		/// Returns null when the Tag is not a running strategy or the strategy is not a
		/// CalculatedStrategyBase. GetTimeRange and UpdateProfit treat null as nothing to show.
		/// </summary>
		private Tuple<IInstrument, ITimeFrame> GetInstrumentAndTimeFrame (System.Windows.Forms.DataGridViewRow row)
		{
            if (!(row.Tag is IRunningStrategy w))
				return null;
		    var instrName = (string) row.Cells[Instrument.Index].Value;
			var tfName = (string) row.Cells[TimeFrame.Index].Value;
            if (!(w.Strategy is CalculatedStrategyBase c))
				return null;
			return c.GetInstrumentAndTimeFrame (instrName, tfName);
		}

		/// <summary>
		/// Restores the saved grid layout and then applies the state, both before OnLoad loads
		/// rows. A null state keeps the designer defaults.
		/// </summary>
		public CtlStrategyManager (StrategyManager strategyManager, StrategyManagerWorkspaceItemState state)
		{
			this.strategyManager = strategyManager;
			InitializeComponent ();
			if (state == null)
				return;
			dgvMain.LoadDGVState (state.DGV);
			ApplyState (state);
		}

		/// <summary>
		/// Skipped in the designer, so no manager events are wired there. Events are subscribed
		/// before LoadRows, and the profit timer starts last, once rows exist for the strategies
		/// that UpdateProfit will look up.
		/// </summary>
		protected override void OnLoad (EventArgs e)
		{
			if (DesignMode)
				return;
            if (DebugMode.IsActive)
                ApplyDebugMode();
            base.OnLoad (e);
			var sm = strategyManager;
			sm.RunningStrategyAdded += OnRunningStrategyAdded;
			sm.RunningStrategyStarted += OnRunningStrategyStarted;
			sm.RunningStrategyStopped += OnRunningStrategyStopped;
			sm.TradeAdded += OnTradeAdded;
			sm.TradeSubmitted += OnTradeSubmitted;
			sm.RunningStrategyPropertyChanged += OnRunningStrategyPropertyChanged;
			sm.RunningStrategyRemoving += OnRunningStrategyRemoving;
			sm.RunningStrategyRemoved += OnRunningStrategyRemoved;
            // The chart takes its instrument and time frame from the parent state only when that
            // parent is a strategies workspace.
            var strategiesWorkspaceItemState = (ParentWorkspaceItemState as StrategiesWorkspaceItemState);
            if (strategiesWorkspaceItemState != null)
            {
                lcc.Instrument = strategiesWorkspaceItemState.ChartInstrument;
                lcc.TimeFrame = strategiesWorkspaceItemState.ChartTimeFrame;
            }
            LoadRows ();
			atPLUpdate.Start ();
		}

		/// <summary>
		/// Mirrors every subscription made in OnLoad so the manager keeps no handlers into a closed
		/// control. Clearing the initially-shown flag means a later add event will call
		/// UserShowStrategy for those strategies again.
		/// </summary>
		public override void OnClosed ()
		{
			var sm = strategyManager;
			sm.RunningStrategyAdded -= OnRunningStrategyAdded;
			sm.RunningStrategyStarted -= OnRunningStrategyStarted;
			sm.RunningStrategyStopped -= OnRunningStrategyStopped;
			sm.TradeAdded -= OnTradeAdded;
			sm.TradeSubmitted -= OnTradeSubmitted;
			sm.RunningStrategyPropertyChanged -= OnRunningStrategyPropertyChanged;
			sm.RunningStrategyRemoving -= OnRunningStrategyRemoving;
			sm.RunningStrategyRemoved -= OnRunningStrategyRemoved;
			atPLUpdate.Stop ();
			dgvMain.SaveDGVState ();

			foreach (var pair in rows) {
				strategyManager.SetInitiallyShown (pair.Key, false);
			}

			if (!isRegistered)
				return;
			Unregister (this);
			isRegistered = false;
		}

		#endregion

		#region RunningStrategy Event Handlers

		/// <summary>
		/// The first time a RunningStrategy that is not yet marked shown is added, this asks the
		/// manager to show it. Backtest mode is used when the parent workspace state says Backtest.
		/// The strategy is then marked shown so later add events skip it. No row is created here.
		/// </summary>
		private void OnRunningStrategyAdded (object sender, RunningStrategyEventArgs e)
		{
			var runningStrategy = e.RunningStrategy;
			if (runningStrategy is RunningStrategy rs) {
                if (!rs.IsInitiallyShown ()) {
					var sw = ParentWorkspaceItemState as StrategiesWorkspaceItemState;
					strategyManager.UserShowStrategy (runningStrategy, sw?.Backtest == true);
					strategyManager.SetInitiallyShown (rs, true);
				}
			}
			RunActions (rl => { rl (); });
		}

		/// <summary>
		/// Marshals to the UI thread with BeginInvoke, so the work runs later on that thread. Then
		/// it refreshes the row and colours it as running, which requires a row to exist already
		/// for the strategy.
		/// </summary>
		private void OnRunningStrategyStarted (object sender, RunningStrategyEventArgs e)
		{
			if (InvokeRequired) {
				BeginInvoke (new EventHandler<RunningStrategyEventArgs> (OnRunningStrategyStarted), sender, e);
				return;
			}
			UpdateRow (e.RunningStrategy);
			var row = rows [e.RunningStrategy];
			row.DefaultCellStyle.BackColor = ColorHelper.RunningStrategyRunning;
		}

		/// <summary>
		/// Same marshalling and existing-row requirement as the started handler, but colours the
		/// row as not running.
		/// </summary>
		private void OnRunningStrategyStopped (object sender, RunningStrategyEventArgs e)
		{
			if (InvokeRequired) {
				BeginInvoke (new EventHandler<RunningStrategyEventArgs> (OnRunningStrategyStopped), sender, e);
				return;
			}
			UpdateRow (e.RunningStrategy);
			var row = rows [e.RunningStrategy];
			row.DefaultCellStyle.BackColor = ColorHelper.RunningStrategyNotRunning;
		}

		/// <summary>
		/// Only strategy trades count. A trade whose strategy has no row yet creates that row and
		/// asks the manager to re-sort before the row is filled.
		/// </summary>
		private void OnTradeAdded (object sender, TradeEventArgs e)
		{
            if(!(e.TradeBase is RunningStrategyTradeBase rt))
				return;
			var rowExists = rows.TryGetValue (rt.RunningStrategy, out DataGridViewRow row);
			if (!rowExists) {
				row = CreateRow (rt.RunningStrategy);
				strategyManager.PerformStrategiesSort ();
			}
			UpdateRow (rt.RunningStrategy);
		}

		private void OnTradeSubmitted (object sender, TradeEventArgs e)
		{
            if (!(e.TradeBase is RunningStrategyTradeBase rt))
				return;
			UpdateRow (rt.RunningStrategy);
		}

		private void OnRunningStrategyPropertyChanged (object sender, RunningStrategyEventArgs e)
		{
			var runningStrategy = e.RunningStrategy;
			UpdateRow (runningStrategy);
		}

		/// <summary>
		/// Ignored while suspended. Otherwise the row is removed as soon as removal starts.
		/// </summary>
		private void OnRunningStrategyRemoving (object sender, RunningStrategyEventArgs e)
		{
			if (IsSuspended ())
				return;
			var runningStrategy = e.RunningStrategy;
			RemoveRow (runningStrategy);
		}

		/// <summary>
		/// Removes the row again at the removed stage and re-sorts. RemoveRow returns early when no
		/// grid row is tagged with the strategy.
		/// </summary>
		private void OnRunningStrategyRemoved (object sender, RunningStrategyEventArgs e)
		{
			if (IsSuspended ())
				return;
			var runningStrategy = e.RunningStrategy;
			RemoveRow (runningStrategy);
			strategyManager.PerformStrategiesSort ();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds a row for every strategy the manager reports, then sorts once instead of after each
		/// row.
		/// </summary>
		private void LoadRows ()
		{
			var rss = strategyManager.GetRunningStrategies ();
			foreach (var rs in rss)
				AddRow (rs);
			SortRows ();
		}

		/// <summary>
		/// Creates and fills the row on the UI thread, blocking with Invoke when called from
		/// another thread. A null row from CreateRow skips the update.
		/// </summary>
		private void AddRow (IRunningStrategy runningStrategy)
		{
			Action createRow = delegate {
				var row = CreateRow (runningStrategy);
				if (row == null)
					return;
				UpdateRow (runningStrategy);
			};
			if (!InvokeRequired)
				createRow ();
			else {
				Invoke (createRow);
			}
		}

		private void RemoveRow (IRunningStrategy runningStrategy)
		{
			if (runningStrategy.Strategy == null)
				return; //It may be null, possibly because of a bug
			// SingleOrDefault throws if two rows carry the same strategy, so the
			// one-row-per-strategy rule matters here.
			var row = dgvMain.Rows.Cast<DataGridViewRow> ().SingleOrDefault (r => r.Tag == runningStrategy);
			if (row == null)
				return;
		    if (!(row.DataGridView is AlroniaDataGridView dgv))
				return;
			// The grid forgets the row index before the removal is handed off. The attachment
			// check inside the action skips a row that is already gone by the time the action
			// runs.
			dgv.ForgetRow (row.Index);
			Action action = delegate {
				if (row.IsAttachedTo (dgv))
					dgv.Rows.Remove (row);
			};
			dgv.InvokeSafe (action);
			// The dictionary entry is dropped right after the grid removal is passed to
			// InvokeSafe.
			rows.Remove (runningStrategy);
		}

		/// <summary>
		/// Does nothing while the control is not visible in its workspace. Otherwise it recomputes
		/// every strategy's profit cell and sorts once at the end. Passing null makes UpdateProfit
		/// look up rows[rs], so a manager strategy without a row throws here.
		/// </summary>
		private void RefreshPLData (object sender, EventArgs e)
		{
			if (!this.VisibleInWorkspace ())
				return;
            var temp = strategyManager.GetRunningStrategies ();
			foreach (var rs in temp)
				UpdateProfit (rs, null);
			SortRows ();
		}

		/// <summary>
		/// Chooses the value by display mode. ClosedDelta shows the closed balance for the row's
		/// time frame, and any other mode shows the session balance. Rows whose instrument and time
		/// frame do not resolve keep their current cell.
		/// </summary>
		private void UpdateProfit (IRunningStrategy runningStrategy, DataGridViewRow existingRow)
		{
			DataGridViewRow row;
			if (existingRow == null)
				row = rows [runningStrategy];
			else
				row = existingRow;
			var tupl = GetInstrumentAndTimeFrame (row);
		    if (tupl == null)
				return;
			var displayMode = DisplayMode;
			var instr = tupl.Item1;
			var tfmtup = tupl.Item2;
			var strategy = row.Tag as IRunningStrategy;
			if (displayMode == ProfitOfStrategyDisplayMode.ClosedDelta) {
                if (strategy != null)
                {
                    var pl = strategy.GetClosedBalance(tfmtup);
                    SetProfit(row, instr, pl);
                }
            } else {
                if (strategy != null)
                {
                    var pl = strategy.GetSessionBalance();
                    SetProfit(row, instr, pl);
                }

            }
			// With sortRequired set, each call sorts, so RefreshPLData's loop sorts once per
			// strategy before its own final sort.
			if(sortRequired)
				SortRows ();
		}

		/// <summary>
		/// Compares the formatted text ordinally with the cell, so a change below display precision
		/// repaints nothing. Example: if ProfitLossFormat shows two decimals, 12.341 followed by
		/// 12.344 both give "12.34", and the second call returns early. Any other change updates
		/// both the row colour and the text.
		/// </summary>
		private void SetProfit (DataGridViewRow row, IInstrument instrument, double profit)
		{
			Action method = delegate {
				var cell = (DataGridViewTextBoxCell)row.Cells [ProfitOfStrategy.Index];
				var value = cell.Value;
				if (string.Equals (value as string, profit.ToString (ProfitLossFormat), StringComparison.Ordinal))
					return;
				row.DefaultCellStyle.BackColor = GetProfitColor (profit);
				cell.Value = profit.ToString (ProfitLossFormat);
			};
			InvokeIfNeccessary (method);
		}

		/// <summary>
		/// Positive profit maps to the buy-green entry and negative to sell-red. Zero maps to the
		/// neutral entry, and so does NaN, because it fails both comparisons.
		/// </summary>
		private Color GetProfitColor (double profit)
		{
			if (profit > 0.0)
				return ColorHelper.ProfitMapping.Node[ProfitMappingKey.BuyGreen];
			if (profit < 0.0)
				return ColorHelper.ProfitMapping.Node[ProfitMappingKey.SellRed];
			return ColorHelper.ProfitMapping.Node[ProfitMappingKey.None];
		}

		#endregion

		#region Control Events

		private void DgvMainSelectAllItem_Click (object sender, EventArgs e)
		{
            if (!(sender is NCommand menu))
				return;
            if (!(menu.Context.Source is AlroniaDataGridView dgv))
				return;
			dgv.SelectAll ();
		}

		private void DgvMainCopyItem_Click (object sender, EventArgs e)
		{
            if (!(sender is NCommand menu))
				return;
            if (!(menu.Context.Source is AlroniaDataGridView dgv))
				return;
			dgv.Copy ();
		}

		/// <summary>
		/// While the left button is held over a strategy row, starts a move drag carrying that
		/// strategy. Hits with a negative row index, such as headers, are ignored.
		/// </summary>
		private void dgvMain_MouseMove (object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
            if (!(sender is DataGridView dgv))
				return;
			var hitTest = dgv.HitTest (e.X, e.Y);
			if (hitTest.RowIndex < 0)
				return;
			var row = dgv.Rows [hitTest.RowIndex];
            if (!(row.Tag is IRunningStrategy rs))
				return;
			dgv.DoDragDrop (new DGVDragData (rs, DragDropEffects.Move), DragDropEffects.Move);
		}

		/// <summary>
		/// Shows Add and Remove only for backtest strategies. When the strategy's real-time flag
		/// matches the mode (real-time exactly when TimeFrameManager is not Backtest), Add hides
		/// and Remove shows unless the backtest instrument manager is a datafeed playback one. A
		/// strategy from the other mode offers only Add, and only if it is not real-time. Example:
		/// a non-real-time strategy viewed while TimeFrameManager is Backtest gives false == false
		/// and takes the first case. Early returns leave the previous visibility in place.
		/// </summary>
		private void icmMain_Popup (object sender, System.ComponentModel.CancelEventArgs e)
		{
			var timefMan = strategyManager.TimeFrameManager;
            if (!(sender is NContextMenu cm))
				return;
            if (!(cm.Source is AlroniaDataGridView dgv))
				return;
		    if (!(dgv.CurrentRow?.Tag is RunningStrategy rs))
		        return;
		    switch (rs.StrategyBase)
		    {
		        case BacktestStrategyBase backtest when rs.IsRealTimeStrategy == (timefMan != StrategyManager.Backtest):
		            DgvMain_AddCommand.Visible = false;
		            DgvMain_RemoveCommand.Visible = !(strategyManager.GetInstrumentManager().Backtest is DatafeedPlaybackInstrumentManager);
		            break;
		        case BacktestStrategyBase backtest:
                {
                    DgvMain_AddCommand.Visible = !rs.IsRealTimeStrategy;
		            DgvMain_RemoveCommand.Visible = false;
		            break;
		        }
		        default:
		            DgvMain_AddCommand.Visible = false;
		            DgvMain_RemoveCommand.Visible = false;
		            break;
		    }
        }

		/// <summary>
		/// Builds a new RunningStrategy that shares the selected row's StrategyBase. It starts the
		/// add-instrument manager on that strategy's connected instruments and launches the copy
		/// through the manager.
		/// </summary>
		private void DgvMain_AddCommand_Click (object sender, CommandEventArgs e)
		{
			var r = dgvMain.CurrentRow;
			if (r == null)
				return;
			var timefMan = strategyManager.TimeFrameManager;
			if (!(r.Tag is RunningStrategy rs))
				return;
			var runStgy = new RunningStrategy (strategyManager) {
				StrategyBase = rs.StrategyBase
			};
			var str = runStgy.Strategy as IStrategy;
            if (!(str is BacktestStrategyBase bass))
                return;
            strategyManager.AddInstrumentManager.Start (bass.GetConnectedInstruments ().ToList (), false);
            strategyManager.UpdateVisibilityBySelectedMode ();

            // A backtest start earlier than the time-frame manager's start is raised to that
            // start. A real-time strategy uses the manager's start directly.
            if (!runStgy.IsRealTimeStrategy) {
                runStgy.StartDateTime = str.BacktestStartDate;
                if (runStgy.StartDateTime < timefMan.StartDate)
                    runStgy.StartDateTime = timefMan.StartDate;
            } else {
                runStgy.StartDateTime = timefMan.StartDate;
            }

            Action method = () => strategyManager.StartCustomRunningStrategy (runStgy, false);
            InvokeIfNeccessary (method, nameof (DgvMain_AddCommand_Click));
        }

		private void DgvMain_RemoveCommand_Click (object sender, CommandEventArgs e)
		{
			var r = dgvMain.CurrentRow;
			if (r == null)
				return;
			var rs = r.Tag as RunningStrategy;
			if (rs == null)
				return;
			var timefMan = strategyManager.TimeFrameManager;
            if (rs.IsRealTimeStrategy != (timefMan != StrategyManager.Backtest)) // if real-time strategy is displayed in backtesting or backtest strategy is displayed in real-time:
                return;
            // Only outside datafeed playback are the connected instruments handed to the
            // remove-instrument manager. The strategy itself is removed in either case.
            if (!(strategyManager.GetInstrumentManager().Backtest is DatafeedPlaybackInstrumentManager) && rs.StrategyBase is BacktestStrategyBase bass) {
				strategyManager.RemoveInstrumentManager.Start (bass.GetConnectedInstruments ().ToList (), false);
				strategyManager.UpdateVisibilityBySelectedMode ();
			}
			strategyManager.RemoveRunningStrategy (rs);
		}

		/// <summary>
		/// On a right click over a strategy row, refreshes the items of the context menu that is
		/// currently popped up.
		/// </summary>
		private void dgvMain_CellMouseClick (object sender, DataGridViewCellEventArgs e)
		{
			if (Control.MouseButtons != MouseButtons.Right)
				return;
			if (e.RowIndex < 0)
				return;
            if (!(sender is DataGridView dgv))
				return;
			var row = dgv.Rows [e.RowIndex];
            if (!(row.Tag is IRunningStrategy rs))
				return;
            if (!(NContextMenu.CurrentPopupContextMenu is AlroniaContextMenu acm))
				return;
			acm.UpdateItems ();
		}

		private void DgvMain_ExportCommand_Click (object sender, CommandEventArgs e)
		{
			var sd = new ScriptableDataGridViewExportPage (dgvMain, this.Text);
			strategyManager.ShowExportPage (sd);
		}

		private void DgvMain_ClearCommand_Click (object sender, CommandEventArgs e)
		{
			strategyManager.UserClearStrategies ();
		}
		#endregion


		public IEnumerable<IWorkspaceItem> SubItems { get { return null; } }


		/// <summary>
		/// Unregisters when registered but leaves isRegistered unchanged. The saved state carries
		/// only the grid layout and a default-caption flag.
		/// </summary>
		public WorkspaceItemState Save (IDictionary<IWorkspaceItem, WorkspaceItemState> states)
		{
			if (isRegistered)
				Unregister (this);
			return new StrategyManagerWorkspaceItemState {
				IsDefaultCaption = true,
				DGV = dgvMain.SaveDGVState ()
			};
		}

		/// <summary>
		/// These workspace members are fixed values: the setters discard their input and Connect
		/// does nothing.
		/// </summary>
		public bool IsDefaultCaption { get { return true; } set { } }
		public string DefaultCaption { get { return null; } }

		public int ImageIndex {
			get {
				return 0;
			}
			set { }
		}

		public IEnumerable<IInstrumentHolder> InstrumentHolders { get { return null; } }
		public void Connect(IInstrumentHolder instrumentHolder) { }

		/// <summary>
		/// Acts on the row under the mouse, not the current row, and shows that strategy with the
		/// backtest flag set to false.
		/// </summary>
		private void MouseoverContextCommand_Click(object sender, CommandEventArgs e)
		{
            if (!(sender is NCommand menu))
                return;
            if (!(menu.Context.Source is AlroniaDataGridView dgv))
                return;
			var moc = dgv.GetMouseOverRow();
			if (moc == null)
				return;
			if (!(moc.Tag is RunningStrategy strategy))
				return;
			strategyManager.UserShowStrategy (strategy, false);
		}

		/// <summary>
		/// Every query answers Cancel, so a drag started in this grid ends at its first check.
		/// </summary>
		private void dgvMain_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			e.Action = DragAction.Cancel;
        }

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
				components.Dispose ();
			base.Dispose (disposing);
		}
	}
}
