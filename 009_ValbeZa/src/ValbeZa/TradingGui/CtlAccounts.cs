/*
 * Shows one grid row per trading account, with four fixed text columns plus one generated column
 * for each AccountItem value, and keeps footer totals through two summation handlers, one for
 * plain numbers and one for money. On load it subscribes to trading manager and preference events
 * and fills the grid. A datafeed or preference change refills the whole grid, while a change to a
 * single account is only queued in _accounts2Update and is redrawn by a timer tick while the
 * control is visible. ShowAccount finds a row by its Tag or appends one, and FillDataGridViewRow
 * writes the cell values and feeds the footer handlers. The grid layout is saved and restored as
 * workspace state, and a right-click menu offers an Excel export.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using NevronGUI = Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Helper.TradingManager.Accounts;
using ValbeZa.Plugins.MoneyHandler;
using ValbeZa.Plugins.TypeConverters;
using ValbeZa.Helper.Reflection;

#endregion Imports

namespace ValbeZa.TradingGui
{
    internal class CtlAccounts : AlroniaBaseUserControl, IWorkspaceItem
    {
        #region Private fields

        /// <summary>
        /// Accounts reported as changed since the last timer tick that redrew. An account is added
        /// at most once, so it is redrawn at most once per tick. TmrUpdateTick and ClearAccounts
        /// empty this list.
        /// </summary>
        private readonly List<IAccount> _accounts2Update = new List<IAccount>();
        private readonly SummationColumnsHandler _summationColumnsHandler;
        private readonly MoneySummationColumnsHandler _moneySummationColumnsHandler;

        private IContainer components;
        private AlroniaDataGridViewWithFooter dgvAccounts;
        private NevronGUI.NContextMenu gvContextMenu;
        private NevronGUI.NCommand cmdExport2Excel;
        private AlroniaTimer tmrUpdate;
        private DataGridViewTextBoxColumn clmAccount;
        private DataGridViewTextBoxColumn clmBroker;
        private DataGridViewTextBoxColumn clmInstrumentType;
        private DataGridViewTextBoxColumn clmCurrency;

        #endregion Private fields

        #region C'tors

        public CtlAccounts()
        {
            // The feature check runs before InitializeComponent, so it happens before any child
            // control is created. It is skipped in the designer.
            if (!DesignMode)
                TradingGui.Current.Core.FeatureManager.EnsureFeatureAvailable("TradingAccounts");

            InitializeComponent();

            Name = "TradingInformation_TradingAccounts";
            IsDefaultCaption = true;
            // In the designer only the four fixed columns exist. The generated columns, the footer
            // handlers and the currency setup are skipped, so both readonly handler fields stay
            // null.
            if (DesignMode)
                return;

            // Each generated column stores its AccountItem in Tag. FillDataGridViewRow,
            // GetColumn4AccountItem and the footer code use that Tag to find the column.
            var converter = new EnumTypeConverter(typeof(AccountItem));
            foreach (var field in RefrectionExt.GetEnumValues<AccountItem>())
            {
                var clm = new DataGridViewTextBoxColumn
                {
                    HeaderText = converter.ConvertToString(field),
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleRight,
                        Format = IsMoneyColumn(field) ? "{1:N2}{3}" : "N2"
                    },
                    MinimumWidth = 50,
                    Width = 125,
                    Visible = IsColumnVisibleByDefault(field),
                    Tag = field
                };
                dgvAccounts.Columns.Add(clm);
            }

            // The designer turns the footer off. It is turned on here because the summation
            // handlers show their totals in it.
            dgvAccounts.FooterRowVisible = true;

            // The footer label for both handlers sits in clmAccount's column. Totals in non-money
            // columns are converted for display with PL2Object.
            _summationColumnsHandler = new SummationColumnsHandler(
                   dgvAccounts, 
                   clmAccount.Index, 
                   (value, row, columnIndex) => (object)value.PL2Object(null, false));

            // A money total is shown only if its rounded amount is at least 1e-08 in absolute
            // value. Smaller totals, for example 0.000000001, become null and leave the footer
            // cell blank.
            _moneySummationColumnsHandler = new MoneySummationColumnsHandler(
                dgvAccounts,
                clmAccount.Index,
                (value, row, columnIndex) => Math.Abs(value.RoundedAmount) >= 1e-08 ? value : null);

            // This must run after both handlers exist, because it sets the display currency on the
            // money handler for every money column.
            ChangeTotalCurrency();
        }

        public CtlAccounts(AccountsWorkspaceItemState state)
            :this()
        {
            // This runs after this(), so the generated columns already exist when the saved grid
            // state is applied.
            GUIHelper.RestoreDataGridViewVollsState(TradingGui.Current.Core, dgvAccounts, state.DGV);
            IsDefaultCaption = state.IsDefaultCaption;
        }

        #endregion // C'tors

        /// <summary>
        /// Determines whether [is column visible by default] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        private static bool IsColumnVisibleByDefault(AccountItem field)
        {
            // Only the descriptive items start visible. FillDataGridViewRow makes any other column
            // visible once some account has a nonzero value for it.
            switch (field)
            {
                case AccountItem.Account:
                case AccountItem.Currency:
                case AccountItem.Broker:
                case AccountItem.InstrumentType:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines whether [is money column] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        private static bool IsMoneyColumn(AccountItem field)
        {
            // Every item not listed here counts as money. That choice selects the money cell
            // format, the money footer handler and the GetMoney cell value.
            switch (field)
            {
                case AccountItem.None:
                case AccountItem.Account:
                case AccountItem.Broker:
                case AccountItem.InstrumentType:
                case AccountItem.Currency:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // These handlers are removed again in OnClosed.
            TradingGui.Current.Core.TradingManager.TradingDatafeedChanged += TradingManagerTradingDatafeedChanged;
            TradingGui.Current.Core.TradingManager.AccountChanged += TradingManagerAccountChanged;
            TradingGui.Current.Core.PreferenceManager.PreferencesUpdated += PreferenceManagerOnPreferencesUpdated;

            // The grid is filled first, and then the timer starts draining queued account changes.
            FillAccounts();
            tmrUpdate.Start(TradingGui.Current.Core);
        }

        /// <summary>
        /// Called when [closed].
        /// </summary>
		public override void OnClosed()
		{
            TradingGui.Current.Core.TradingManager.TradingDatafeedChanged -= TradingManagerTradingDatafeedChanged;
            TradingGui.Current.Core.TradingManager.AccountChanged -= TradingManagerAccountChanged;
            TradingGui.Current.Core.PreferenceManager.PreferencesUpdated -= PreferenceManagerOnPreferencesUpdated;
            TradingGui.Current.TradingControlClosed(this);
            // The timer is stopped after the event handlers are removed, so the queue stops being
            // drained.
            tmrUpdate.Stop();
		}

        #region IWorkspaceItem Members

        /// <summary>
        /// Accounts has no nested workspace items.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems { get { return null; } }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new AccountsWorkspaceItemState
                       {
                           DGV = GUIHelper.SaveDataGridViewState(TradingGui.Current.Core, dgvAccounts),
                           IsDefaultCaption = IsDefaultCaption
                       };
        }

        public bool IsDefaultCaption { get; set; }

        public string DefaultCaption { get { return Properties.Resources.TradingGui_msg6; } }

        #endregion

        #region Trading Events

        void PreferenceManagerOnPreferencesUpdated(object sender, EventArgs eventArgs)
        {
            // The refill comes before the currency update, and the display currency may have
            // changed together with other preferences.
            FillAccounts();
            ChangeTotalCurrency();
        }

        void TradingManagerTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            FillAccounts();
        }

        void TradingManagerAccountChanged(object sender, AccountChangedEventArgs e)
        {
            // The change is only queued here. The grid row is updated on a later timer tick, so a
            // burst of changes to one account leads to one redraw.
            if (!_accounts2Update.Contains(e.Account))
                _accounts2Update.Add(e.Account);
        }

        private void TmrUpdateTick(object sender, EventArgs e)
        {
            if (_accounts2Update.Count == 0)
                return;
            // While hidden, the queue is kept rather than cleared, so the changes appear on the
            // first tick after the control becomes visible.
            if (!Visible)
                return;
            {
                // The queue is copied and cleared before redrawing. Accounts queued after this
                // point wait for the next tick.
                var redrawAccounts = _accounts2Update.ToArray();
                _accounts2Update.Clear();
                foreach (var account in redrawAccounts)
                    ShowAccount(account);
            }
        }

        #endregion Trading Events

        private void ChangeTotalCurrency()
        {
            var currency = TradingGui.Current.Core.PreferenceManager.DisplayCurrency;

            foreach (var accountItem in RefrectionExt.GetEnumValues<AccountItem>())
            {
                var column = GetColumn4AccountItem(accountItem);
                // GetColumn4AccountItem returns null when no column is tagged with this item. Such
                // items are skipped.
                if (column != null && IsMoneyColumn(accountItem))
                {
                    _moneySummationColumnsHandler.ChangeTotalCurrency(column.Index, currency);
                }
            }
        }

        #region FillAccounts

        /// <summary>
        /// Fills the accounts.
        /// </summary>
        private void FillAccounts()
        {
            // ClearAccounts also drops queued changes, because every current account is redrawn
            // below anyway.
            ClearAccounts();

            foreach (var accountItem in RefrectionExt.GetEnumValues<AccountItem>())
            {
                var column = GetColumn4AccountItem(accountItem);
                if (column != null)
                {
                    // The footer state of every tagged column is reset by the handler that matches
                    // its type before the rows are shown again.
                    if (IsMoneyColumn(accountItem))
                        _moneySummationColumnsHandler.Clear(column.Index);
                    else
                        _summationColumnsHandler.Clear(column.Index);
                }
            }

            // When CanTrade(null) is false, the grid and its totals stay empty.
            if (!TradingGui.Current.Core.TradingManager.CanTrade(null)) return;
            foreach (var account in TradingGui.Current.Core.TradingManager.Accounts)
                ShowAccount(account);
        }

        /// <summary>
        /// Clears the accounts.
        /// </summary>
		private void ClearAccounts()
		{
            try
            {
                _accounts2Update.Clear();
                dgvAccounts.Rows.Clear();
            }
            catch (Exception ex)
            {
                // A failure while clearing is logged at Info level and swallowed, so the footer
                // reset and the refill still run.
                TradingGui.Current.Core.Log.Info(InfoLogLevel.Info, "ClearPreviousValues", ex.ToString());
            }
		}

        #endregion

        #region ShowAccount

		private void ShowAccount(IAccount account)
        {
            // Rows are matched to accounts by calling Equals on the row Tag. A matching row is
            // updated without rewriting its descriptive cells.
            for (var i = 0; i < dgvAccounts.Rows.Count; i++)
                if (dgvAccounts.Rows[i].Tag != null && dgvAccounts.Rows[i].Tag.Equals(account))
                {
                    FillDataGridViewRow(dgvAccounts.Rows[i], account, false);
                    return;
                }

            // A new row is added only when the grid has columns. isInit is true, so its
            // descriptive cells are written once.
            if (dgvAccounts.ColumnCount > 0)
                FillDataGridViewRow(dgvAccounts.Rows[dgvAccounts.Rows.Add()], account, true);
		}

        /// <summary>
        /// Fills the data grid view row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="account">The account.</param>
        /// <param name="isInit">if set to <c>true</c> [is init].</param>
		private void FillDataGridViewRow(DataGridViewRow row, IAccount account, bool isInit)
		{
			if (isInit)
			{
				row.Cells[clmAccount.Index].Value = account.Account2String(false);
                row.Cells[clmBroker.Index].Value = account.Broker;
                row.Cells[clmInstrumentType.Index].Value = ((Account)account).InstrumentsFilter4Trade.ToInstrumentTypesString(true);
                row.Cells[clmCurrency.Index].Value = account.Currency;
			}

            foreach (var col in dgvAccounts.Columns.Cast<DataGridViewColumn>().Where(c => c.Tag is AccountItem))
			{
                var item = (AccountItem) col.Tag;
                var value = account.GetValue(item);
                bool isMoney = IsMoneyColumn(item);
				// Example: a value of 0 leaves the cell null, so it shows blank. A value of 1250.5
				// in a money column stores account.GetMoney(item) rather than the raw double.
				row.Cells[col.Index].Value = Math.Abs(value) < double.Epsilon ?
                    null : 
				    (isMoney ?
                        (object)account.GetMoney(item) :
                        value);

                // Columns are only ever made visible here, never hidden, so a column stays shown
                // after its values return to zero.
                if (Math.Abs(value) > double.Epsilon)
                    col.Visible = true;

				// The footer totals skip an account only when the trading manager calls it an FA
				// account and it is also a master.
				if (ShouldSummarizeAccountValues(account))
                {
				    if (isMoney)
                    {
				        _moneySummationColumnsHandler.SetCellValue(row, col.Index, account.GetMoney(item), true);
				    }
                    else
				    {
                        _summationColumnsHandler.SetCellValue(row, col.Index, value, true);
				    }
				}
			}

		    // The Tag is set last, and ShowAccount relies on it to find this row on later updates.
		    row.Tag = account;
		}

	    private DataGridViewColumn GetColumn4AccountItem(AccountItem item)
	    {
            // Only generated columns carry a Tag, so the four designer columns never match. If
            // several columns match, the first one wins.
            return dgvAccounts.Columns.Cast<DataGridViewColumn>()
                .FirstOrDefault(c => c.Tag != null && (AccountItem) c.Tag == item);
	    }

	    private bool ShouldSummarizeAccountValues(IAccount account)
		{
			// Example: a non-FA account returns true. An FA master returns false. An FA account
			// that is not a master returns true.
			return !TradingGui.Current.Core.TradingManager.IsFAAccount(account) || !account.IsMaster;
		}

        #endregion ShowAccount

        #region DataGridView Events

        private void DGVTradesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // A right-click on the column header row does not open the menu.
            if (e.Location.Y <= dgvAccounts.ColumnHeadersHeight)
                return;
            gvContextMenu.Show(dgvAccounts, dgvAccounts.PointToScreen(e.Location));
        }

        private void CmdExport2ExcelClick(object sender, NevronGUI.CommandEventArgs e)
        {
            // The export reads the grid as it is displayed.
            ValbeZa.Helper.GlobalExporter.Export2ExcelAsync(dgvAccounts, TradingGui.Current.Core);
        }

        #endregion DataGridView Events

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with full-row selection and no user row edits. The timer interval
        /// of 1000 ms sets how often queued account changes are drained.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(CtlAccounts));
            dgvAccounts = new AlroniaDataGridViewWithFooter();
            clmAccount = new DataGridViewTextBoxColumn();
            clmBroker = new DataGridViewTextBoxColumn();
            clmInstrumentType = new DataGridViewTextBoxColumn();
            clmCurrency = new DataGridViewTextBoxColumn();
            gvContextMenu = new NevronGUI.NContextMenu();
            cmdExport2Excel = new NevronGUI.NCommand();
            tmrUpdate = new AlroniaTimer(components);
            ((ISupportInitialize)dgvAccounts).BeginInit();
            SuspendLayout();
            // 
            // dgvAccounts
            // 
            dgvAccounts.AllowUserToAddRows = false;
            dgvAccounts.AllowUserToDeleteRows = false;
            dgvAccounts.AllowUserToOrderColumns = true;
            dgvAccounts.AllowUserToResizeRows = false;
            dgvAccounts.BackgroundColor = Color.FromArgb(225, 225, 225);
            dgvAccounts.BorderStyle = BorderStyle.Fixed3D;
            dgvAccounts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAccounts.Columns.AddRange(new DataGridViewColumn[] { clmAccount, clmBroker, clmInstrumentType, clmCurrency });
            resources.ApplyResources(dgvAccounts, "dgvAccounts");
            dgvAccounts.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvAccounts.FooterRowVisible = false;
            dgvAccounts.GridColor = Color.FromArgb(180, 180, 180);
            dgvAccounts.MultiSelect = false;
            dgvAccounts.Name = "dgvAccounts";
            dgvAccounts.ReadOnly = true;
            dgvAccounts.RowHeadersVisible = false;
            dgvAccounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAccounts.ShowCellErrors = false;
            dgvAccounts.ShowEditingIcon = false;
            dgvAccounts.ShowRowErrors = false;
            dgvAccounts.ShowRowNumberInHeader = false;
            dgvAccounts.MouseUp += DGVTradesMouseUp;
            // 
            // clmAccount
            // 
            resources.ApplyResources(clmAccount, "clmAccount");
            clmAccount.Name = "clmAccount";
            clmAccount.ReadOnly = true;
            // 
            // clmBroker
            // 
            resources.ApplyResources(clmBroker, "clmBroker");
            clmBroker.Name = "clmBroker";
            clmBroker.ReadOnly = true;
            // 
            // clmInstrumentType
            // 
            resources.ApplyResources(clmInstrumentType, "clmInstrumentType");
            clmInstrumentType.Name = "clmInstrumentType";
            clmInstrumentType.ReadOnly = true;
            // 
            // clmCurrency
            // 
            resources.ApplyResources(clmCurrency, "clmCurrency");
            clmCurrency.Name = "clmCurrency";
            clmCurrency.ReadOnly = true;
            // 
            // gvContextMenu
            // 
            gvContextMenu.Commands.AddRange(new NevronGUI.NCommand[] { cmdExport2Excel });
            // 
            // cmdExport2Excel
            // 
            cmdExport2Excel.Properties.Text = resources.GetString("resource.Text");
            cmdExport2Excel.Click += CmdExport2ExcelClick;
            // 
            // tmrUpdate
            // 
            tmrUpdate.Interval = 1000;
            tmrUpdate.Tick += TmrUpdateTick;
            // 
            // CtlAccounts
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dgvAccounts);
            Name = "CtlAccounts";
            ((ISupportInitialize)dgvAccounts).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
