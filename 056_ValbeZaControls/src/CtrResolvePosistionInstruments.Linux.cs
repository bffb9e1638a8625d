/*
 * Lists positions whose instrument must be chosen, one grid row per item, and lets the user pick
 * each row's instrument from a combo box of that item's candidates. OnLoad sets headers and
 * read-only flags and then builds the rows; each row's Tag holds its item, which is how
 * UpdateDataGridView finds a row and UpdateSummary finds an item. UpdateSummary copies combo picks
 * back into the items and shows the resolved count on the button. The automated-selection button
 * picks a candidate per item, by matching account or by closest open quantity, refreshes those
 * rows and logs how many picks changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class CtrResolvePositionInstruments : AlroniaBaseUserControl
    {
        #region Private variables
        /// <summary>
        /// Supplies the log for PopLog; it may be null, and PopLog then writes nothing.
        /// </summary>
        private readonly ICore m_Core;
        /// <summary>
        /// Holds the editing control of the cell being edited, so ComboBox_SelectedIndexChanged can
        /// read its selection.
        /// </summary>
        private DataGridViewComboBoxEditingControl m_ComboBoxEditingControl;
        private bool m_AutoResolveIsActive;
        private int m_AutoResolveTimeout;
        /// <summary>
        /// Array copy of the items made in the constructor; grid rows point at these same objects
        /// through Tag, so picks written into a row's item land here too.
        /// </summary>
        private readonly ResolvePositionInstrumentItem[] m_Items;
        /// <summary>
        /// Number of items that have a ResolvedInstrument, recomputed by UpdateSummary.
        /// </summary>
        private int m_RosolvedInstrumentsCount;

        private IContainer components;
        private NDataGridView dataGridView;
        private NButton btnAutomatedSelection;
        private DataGridViewTextBoxColumn account;
        private DataGridViewTextBoxColumn symbol;
        private DataGridViewTextBoxColumn exchange;
        private AlroniaDataGridViewComboBoxColumn instrument;
        private DataGridViewTextBoxColumn expiration;
        private DataGridViewTextBoxColumn instrumentType;
        private DataGridViewTextBoxColumn positionType;
        private DataGridViewTextBoxColumn quantity;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn openQuantity;
        private DataGridViewTextBoxColumn lastChangeTime;
        private DataGridViewTextBoxColumn positionPriceCalculated;
        private LinkLabel linkLabel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private AlroniaDataGridViewComboBoxColumn alroniaDataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;

        #endregion

        #region Public members
        /// <summary>
        /// Returns the internal array, not a copy, so a caller reads the current picks through it.
        /// </summary>
        public ResolvePositionInstrumentItem[] Items { get { return m_Items; } }
        public int AutoResolveTimeout
        {
            get { return m_AutoResolveTimeout; }
            set { m_AutoResolveTimeout = value; }
        }
        #endregion

        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CtrResolvePositionInstruments(ICore core, IEnumerable<ResolvePositionInstrumentItem> items)
        {
            InitializeComponent();

            m_Core = core;
            // A null sequence becomes an empty array, so the grid gets no rows and the button
            // reads "0 of 0 resolved".
            m_Items = items != null ? items.ToArray() : new ResolvePositionInstrumentItem[0];
        }
        #endregion

        #region Protected members

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Column read-only flags are set before any rows exist; UpdateColumns then sets
            // ReadOnly per instrument cell through EnableRowSelector.
            InitializeColumns();
            UpdateColumns();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnClosed()
        {
            CoreWatcher.Watcher.trace("");
            base.OnClosed();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeColumns()
        {
            account.HeaderText = "Account";
            symbol.HeaderText = "Symbol";
            exchange.HeaderText = "Exchange";
            instrument.HeaderText = "Instrument";
            expiration.HeaderText = "Expiration";
            instrumentType.HeaderText = "Type";
            positionType.HeaderText = "Position";
            quantity.HeaderText = "Qty.";
            price.HeaderText = "Price";
            openQuantity.HeaderText = "Open Qty.";
            lastChangeTime.HeaderText = "Last Change";
            positionPriceCalculated.HeaderText = "Price Calculated";
            // Every column except the instrument combo becomes read-only, so choosing a candidate
            // is the only edit a user can make.
            foreach (DataGridViewColumn column in dataGridView.Columns)
                column.ReadOnly = column != instrument;
            linkLabel.Text = "Clear the selection";
            btnAutomatedSelection.Text = "Automated selection";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateColumns()
        {
            // Clearing first lets a repeat call rebuild the grid instead of adding a second set of
            // rows.
            dataGridView.Rows.Clear();
            foreach (var item in m_Items)
            {
                // Rows.Add() returns the new row's index, which is used to fetch the row itself.
                var row = dataGridView.Rows[dataGridView.Rows.Add()];
                // The Tag link between row and item is what UpdateDataGridView and UpdateSummary
                // rely on.
                row.Tag = item;
                UpdateRow(row, item);
            }
            // Runs once after all rows exist, so the count covers every item.
            UpdateSummary();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDataGridView(ResolvePositionInstrumentItem item)
        {
            // Matches the Tag by reference; if no row holds this item, nothing is updated.
            var row = dataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == item);
            if (row != null)
                UpdateRow(row, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRow(DataGridViewRow row, ResolvePositionInstrumentItem item)
        {
            // Cells are found by column Name, so these lookups depend on the Names given in
            // InitializeComponent.
            var cell = (DataGridViewComboBoxCell)row.Cells[instrument.Name];
            // Old candidates are removed first so repeated refreshes do not stack duplicates in
            // the drop-down.
            cell.Items.Clear();
            // A null candidate list is treated as empty, leaving the drop-down with no entries.
            foreach (var candidate in item.InstrumentCandidates ?? new List<IInstrument>())
                cell.Items.Add(candidate);
            // The value is assigned after the list is filled so it can match one of the listed
            // candidates.
            cell.Value = item.ResolvedInstrument;

            row.Cells[account.Name].Value = item.Account;
            row.Cells[symbol.Name].Value = item.Symbol;
            row.Cells[exchange.Name].Value = item.Exchange;
            row.Cells[expiration.Name].Value = item.Expiration;
            row.Cells[instrumentType.Name].Value = item.InstrumentType;
            row.Cells[positionType.Name].Value = item.PositionType;
            row.Cells[quantity.Name].Value = item.Quantity;
            row.Cells[price.Name].Value = item.Price;
            // Blank while no instrument is resolved, through the null-conditional.
            row.Cells[openQuantity.Name].Value = item.ResolvedInstrument?.OpenQuantity;
            row.Cells[lastChangeTime.Name].Value = item.LastChangeTime;
            row.Cells[positionPriceCalculated.Name].Value = item.PositionPriceCalculated;
            // The combo is editable only with two or more candidates; for example 3 candidates
            // leave it open, while 0 or 1 lock it.
            EnableRowSelector(row, item.InstrumentCandidates != null && item.InstrumentCandidates.Count > 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsDaySellCtrl(DataGridViewRow rowSell)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableRowSelector(DataGridViewRow row, bool enable)
        {
            CoreWatcher.Watcher.trace("");
            // A null row or a cell that is not a combo cell leaves the grid unchanged.
            if (row == null)
                return;

            DataGridViewComboBoxCell comboBoxCell = row.Cells[instrument.Name] as DataGridViewComboBoxCell;
            if (comboBoxCell == null)
                return;

            comboBoxCell.ReadOnly = !enable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSummary()
        {
            // Takes the instruments picked in the grid into the items, then counts the resolved ones.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var item = row.Tag as ResolvePositionInstrumentItem;
                var picked = row.Cells[instrument.Name].Value as IInstrument;
                // A row whose combo is empty does not clear the item; only a non-null pick
                // overwrites ResolvedInstrument.
                if (item != null && picked != null)
                    item.ResolvedInstrument = picked;
            }
            // Counts over m_Items, not over rows; with 5 items of which 3 have an instrument, the
            // caption becomes "Automated selection (3 of 5 resolved)".
            m_RosolvedInstrumentsCount = m_Items.Count(i => i.ResolvedInstrument != null);
            // Replaces the plain caption set in InitializeColumns.
            btnAutomatedSelection.Text = string.Format("Automated selection ({0} of {1} resolved)", m_RosolvedInstrumentsCount, m_Items.Length);
        }

        #endregion

        #region Event Handlers

        private void UpdateTimer(ITimerService timer, int tcIme, object arg3)
        {
            CoreWatcher.Watcher.trace("");

            UpdateSummary();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CoreWatcher.Watcher.trace("");

            // The cast yields null for any other kind of editing control, and the method then
            // stops.
            m_ComboBoxEditingControl = e.Control as DataGridViewComboBoxEditingControl;

            if (m_ComboBoxEditingControl == null)
                return;

            // DropDown style allows typing into the cell, and Append completes the typed text from
            // the candidate list.
            m_ComboBoxEditingControl.DropDownStyle = ComboBoxStyle.DropDown;
            m_ComboBoxEditingControl.AutoCompleteSource = AutoCompleteSource.ListItems;
            m_ComboBoxEditingControl.AutoCompleteMode = AutoCompleteMode.Append;

            // The grid can hand back the same editing control on later edits, so removing the
            // handler first keeps it attached once; otherwise each edit would add another call to
            // UpdateSummary per selection change.
            m_ComboBoxEditingControl.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
            m_ComboBoxEditingControl.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ComboBoxEditingControl == null)
                return;

            // A change that leaves no selected item does not trigger a recount.
            if (m_ComboBoxEditingControl.SelectedItem == null)
                return;

            UpdateSummary();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnLaunchWizard_Close(object sender, EventArgs e)
        {
            CoreWatcher.Watcher.trace("");

            UpdateColumns();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClosingCore(object sender, ClosingEventArgs e)
        {
            CoreWatcher.Watcher.trace("");

            m_AutoResolveIsActive = false;

            ClosePane();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleButtonAutomatedSelectionClick()
        {
            // For each row with candidates, a non-empty Account picks the first candidate with the
            // same Account, otherwise the candidate whose OpenQuantity is closest to Quantity; if
            // no candidate fits, the current pick stays.
            CoreWatcher.Watcher.trace("");

            int indexChanged = 0;

            // ToList takes a fixed list of the rows before the loop runs.
            dataGridView.Rows.Cast<DataGridViewRow>().ToList().ForEach(row =>
            {
                var currentItem = row.Tag as ResolvePositionInstrumentItem;

                // Rows with no item or a null candidate list are skipped and never counted.
                if (currentItem == null || currentItem.InstrumentCandidates == null) 
                    return;

                if (!string.IsNullOrEmpty(currentItem.Account))
                {
                    // IndexOf gives -1 when nothing is resolved yet or the current pick is not
                    // among the candidates.
                    var oldIndex = currentItem.InstrumentCandidates.IndexOf(currentItem.ResolvedInstrument);
                    currentItem.ResolvedInstrument =
                        currentItem.InstrumentCandidates.FirstOrDefault(i => i.Account == currentItem.Account) ??
                        currentItem.ResolvedInstrument;

                    // A change counts when the index moves, for example from -1 (nothing picked)
                    // to 0 (first candidate).
                    if (oldIndex != currentItem.InstrumentCandidates.IndexOf(currentItem.ResolvedInstrument))
                        indexChanged++;
                }
                else
                {
                    var oldIndex = currentItem.InstrumentCandidates.IndexOf(currentItem.ResolvedInstrument);
                    // With Quantity 10 and candidates open at 4, 12 and 9, the gaps are 6, 2 and
                    // 1, so the third is picked; OrderBy is stable, so on a tie the earlier
                    // candidate wins, and an empty list keeps the current pick.
                    currentItem.ResolvedInstrument = currentItem.InstrumentCandidates.OrderBy(i => Math.Abs(currentItem.Quantity - i.OpenQuantity)).FirstOrDefault() ?? currentItem.ResolvedInstrument;

                    if (oldIndex != currentItem.InstrumentCandidates.IndexOf(currentItem.ResolvedInstrument))
                        indexChanged++;
                }

                // Rebuilds this row's combo list and value from the item, so the grid shows the
                // new pick.
                UpdateDataGridView(currentItem);
            });

            // Logged only when at least one pick changed, e.g. "Button_AutomatedSelectionClicked:
            // 2 instrument identitie(s) changed.".
            if (indexChanged > 0) PopLog("Button_AutomatedSelectionClicked", indexChanged + " instrument identitie(s) changed.");

            m_AutoResolveIsActive = false;
            // The rows now hold the items' new picks, so copying them back leaves the items as set
            // and refreshes the count.
            UpdateSummary();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CoreWatcher.Watcher.trace("");


            PopLog("LinkLabel_LinkClicked");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMouseDownClearSelection(object sender, MouseEventArgs e)
        {
            // Any mouse press on the grid clears its selection.
            dataGridView.ClearSelection();
            m_AutoResolveIsActive = false;
        }

        /// <summary>
        /// Writes a step of the resolving, and what it changed, to the core's log.
        /// </summary>
        private void PopLog(string step, string message = null)
        {
            // Nothing is written when the core or its log is null; with a message the text reads
            // "step: message", otherwise just the step.
            m_Core?.Log?.Info(InfoLogLevel.Info, "ResolvePositionInstruments", message == null ? step : step + ": " + message);
        }

        #region Cleanup
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            CoreWatcher.Watcher.trace("");
            m_AutoResolveIsActive = false;
            // The container is disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, button and link label; the column Names set here are the keys UpdateRow
        /// and UpdateSummary use to find cells, and the grid accepts no rows added or deleted by
        /// the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            dataGridView = new NDataGridView();
            btnAutomatedSelection = new NButton();
            linkLabel = new LinkLabel();
            account = new DataGridViewTextBoxColumn();
            symbol = new DataGridViewTextBoxColumn();
            exchange = new DataGridViewTextBoxColumn();
            instrument = new AlroniaDataGridViewComboBoxColumn();
            expiration = new DataGridViewTextBoxColumn();
            instrumentType = new DataGridViewTextBoxColumn();
            positionType = new DataGridViewTextBoxColumn();
            quantity = new DataGridViewTextBoxColumn();
            price = new DataGridViewTextBoxColumn();
            openQuantity = new DataGridViewTextBoxColumn();
            lastChangeTime = new DataGridViewTextBoxColumn();
            positionPriceCalculated = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            alroniaDataGridViewComboBoxColumn1 = new AlroniaDataGridViewComboBoxColumn();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();

            SuspendLayout();

            account.Name = "account";
            symbol.Name = "symbol";
            exchange.Name = "exchange";
            instrument.Name = "instrument";
            expiration.Name = "expiration";
            instrumentType.Name = "instrumentType";
            positionType.Name = "positionType";
            quantity.Name = "quantity";
            price.Name = "price";
            openQuantity.Name = "openQuantity";
            lastChangeTime.Name = "lastChangeTime";
            positionPriceCalculated.Name = "positionPriceCalculated";

            dataGridView.Name = "dataGridView";
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                account,
                symbol,
                exchange,
                instrument,
                expiration,
                instrumentType,
                positionType,
                quantity,
                price,
                openQuantity,
                lastChangeTime,
                positionPriceCalculated
            });
            dataGridView.EditingControlShowing += DataGridView_EditingControlShowing;
            dataGridView.MouseDown += OnMouseDownClearSelection;

            btnAutomatedSelection.Name = "btnAutomatedSelection";
            btnAutomatedSelection.Dock = DockStyle.Bottom;
            btnAutomatedSelection.Click += (sender, e) => HandleButtonAutomatedSelectionClick();

            linkLabel.Name = "linkLabel";
            linkLabel.Dock = DockStyle.Bottom;
            linkLabel.LinkClicked += LinkLabel_LinkClicked;

            Controls.Add(dataGridView);
            Controls.Add(btnAutomatedSelection);
            Controls.Add(linkLabel);
            Name = "CtrResolvePositionInstruments";

            ResumeLayout(false);
        }

        #endregion
    }
}
