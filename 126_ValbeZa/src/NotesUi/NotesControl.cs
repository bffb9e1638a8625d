using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Notes;
using ValbeZa.Plugins;
using NoteData;
using Nevron.UI.WinForm.Controls;

using ValbeZa.Controls.DataGridViewWithGrouping;

namespace NotesUi
{
    internal sealed partial class NotesControl : AlroniaBaseUserControl, IWorkspaceItem, IControl, IDisposable, ICaptionProvider, ICaptionImageProvider
    {
        private readonly NotesManager _manager;

        private DateTime m_edittingTimestamp;
        private bool _loading;
        private bool _dataLoaded;
        private bool m_saved;

        private NoteStyle _noteStyle;
        private int _instrumentId;

        internal NoteStyle GetNoteStyle()
        {
            return _noteStyle;
        }

        private void SetNoteStyle(NoteStyle style)
        {
            _noteStyle = style;
        }

        internal IInstrument GetSelectedInstrument()
        {
            return SelectedInstrument;
        }

        public NotesControl(NotesManager manager)
            : this(manager, false)
        {
        }

        public NotesControl(NotesManager manager, NotesWorkspaceItemState state)
            : this(manager, true)
        {
            if (state.Instrument == null && state.InstrumentId != 0)
                state.Instrument = manager.Core.InstrumentManager.GetInstrument(state.InstrumentId);
            if (state.Instrument != null)
                SelectedInstrument = state.Instrument;
            LoadInstrumentData(_manager.GetNoteStore().GetEntries(SelectedInstrument));

        }


        private NotesControl(NotesManager manager, bool isRestoring)
        {
            _manager = manager;
            _manager.RegisterControl(this);

            Init();
            LoadInstrumentData(new List<NoteEntry>());
        }

        private void Init()
        {
            InitializeComponent();
            deleteButton.Core = _manager.Core;
            // The grid fills the room right of the instrument input and the sorting options.
            grdMain.SetBounds(215, 0, Width - 215, Height);
            grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdMain.ContextMenuStrip = cmenuMain;
            tsbStyle.Click += OnStyleCommand;
            OnStyleCommand(this, null);
        }

        /// <summary>
        /// The instrument whose notes are shown: the one chosen in the instrument input.
        /// </summary>
        private IInstrument SelectedInstrument
        {
            get { return deleteButton.Instrument; }
            set { deleteButton.Instrument = value; }
        }

        public override void OnClosed()
        {
            SelectedInstrument = null;

            base.OnClosed();
        }

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            NotesWorkspaceItemState state = new NotesWorkspaceItemState();

            state.IsDefaultCaption = this.IsDefaultCaption;
            state.Instrument = this.SelectedInstrument;
            state.NotesStyle = (int)_noteStyle;
            if (this.SelectedInstrument != null)
                state.InstrumentId = this.SelectedInstrument.Id;

            return state;
        }

        /// <summary>
        /// Rebuilds the grid from the given notes; _loading stays true while rows are added and
        /// _dataLoaded stays false until the rebuild finishes.
        /// </summary>
        private void LoadInstrumentData(List<NoteEntry> notes)
        {
            _dataLoaded = false;

            // clear grid data
            _loading = true;

            grdMain.Rows.Clear();

            // add all
            foreach (var note in notes)
            {
                // Cell order must match the column order: hidden Id first, then the note text, the
                // timestamp and the instrument.
                grdMain.Rows.Add((int)note.Id, note.Text, note.Timestamp, note.GetInstrument());
            }

            grdMain.ClearSelection();

            _loading = false;
            _dataLoaded = true;
        }

        /// <summary>
        /// Editing is allowed only in a row that is already selected; a cell in any other row
        /// cancels the edit.
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var rowIndex = e.RowIndex;

            if (grdMain.SelectedRows.Contains(this.grdMain.Rows[rowIndex]))
                return;

            e.Cancel = true;
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var rowIndex = e.RowIndex;

            // Leaving the new-row placeholder resets the pending timestamp, so the row validator
            // and the timer show no change prompt for it.
            if (grdMain.Rows[rowIndex].IsNewRow)
            {
                m_edittingTimestamp = DateTime.MinValue;
                return;
            }

            foreach (DataGridViewRow oneSelectedRow in grdMain.Rows)
            {
                // The edited row is written back to the store under the Id stored in column 0.
                if (oneSelectedRow.Index == rowIndex)
                {
                    NoteEntry oneNote = new NoteEntry(Convert.ToInt32(oneSelectedRow.Cells[0].Value), SelectedInstrument, Convert.ToDateTime(oneSelectedRow.Cells[2].Value.ToString()), oneSelectedRow.Cells[1].Value.ToString());

                    _manager.GetNoteStore().UpdateEntry(oneNote);

                }
            }
            // Set after every committed edit, even when no row matched; the timer then reports a
            // save.
            m_saved = true;
        }

        private void OnRowValidating(object sender, DataGridViewRowCancelEventArgs e)
        {
            var rowIndex = e.Row.Index;

            if (grdMain.Rows[rowIndex].IsNewRow) return;

            // A parsed timestamp that was never reset means an edited date is pending when focus
            // leaves the row.
            if (m_edittingTimestamp != DateTime.MinValue)
            {
                MessageBox.Show(Globals.RM.GetString("Message.ChangesDetailed"), Globals.RM.GetString("Message.SaveChanges"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var rowIndex = e.RowIndex;
            var columnIndex = e.ColumnIndex;

            if (grdMain.Rows[rowIndex].IsNewRow) return;

            // Column 2 is the timestamp; DateTime.Parse throws on text it cannot parse, so the
            // edit cannot pass validation.
            if (columnIndex == 2)
            {
                m_edittingTimestamp = DateTime.Parse(Convert.ToString(e.FormattedValue));
            }
        }

        /// <summary>
        /// Runs once per start: the timer stops itself, and a key press in the grid starts it
        /// again.
        /// </summary>
        private void OnTimerElapsed(object sender, EventArgs e)
        {
            TickTimer.Stop();

            if (m_saved)
            {
                MessageBox.Show(Globals.RM.GetString("Message.Saved"), null, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (m_edittingTimestamp != DateTime.MinValue)
            {
                MessageBox.Show(Globals.RM.GetString("Message.Changes"), Globals.RM.GetString("Message.SaveChanges"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void cmenuMain_MouseClick(object sender, MouseEventArgs e)
        {
            tsbStyle.Checked = (_noteStyle == NoteStyle.BlackBoard);

            // When a group header is selected, all its rows are selected with it and only group
            // removal is offered; otherwise delete and edit are offered.
            var selectedGroup = GetSelectedGroupForMenu();

            if (selectedGroup != null)
            {
                grdMain.ClearSelection();

                selectedGroup.Selected = true;
                foreach (var selectedRow in selectedGroup.AssociatedRows)
                    grdMain.Rows[selectedRow].Selected = true;

                foreach (NCommand item in cmenuMain.Submenu.Commands)
                    if ((string)item.Tag == "Delete" || (string)item.Tag == "Edit")
                        item.Visible = false;
                    else if ((string)item.Tag == "RemoveGroup")
                        item.Visible = true;
            }
            else
            {
                foreach (NCommand item in cmenuMain.Submenu.Commands)
                    if ((string)item.Tag == "Delete" || (string)item.Tag == "Edit")
                        item.Visible = true;
                    else if ((string)item.Tag == "RemoveGroup")
                        item.Visible = false;
            }
        }

        /// <summary>
        /// Returns the first selected grouping row, or null when no selected row is a group header.
        /// </summary>
        private DataGridViewGroupingRow GetSelectedGroupForMenu()
        {

            DataGridViewGroupingRow grouping = null;
            foreach (DataGridViewRow row in grdMain.SelectedRows)
                if ((grouping = row as DataGridViewGroupingRow) != null)
                    break;

            return grouping;
        }

        private void OnGroupByCommand(object sender, CommandEventArgs e)
        {
            int groupIndex = cmenuMain.Submenu.Commands.IndexOf((NCommand)e.Instance);
            OnGroupByChanged(groupIndex);
        }

        private void OnToolbarCommand(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
#if UNRESOLVED_API
            NCommand clickedItem = (NCommand)sender;
            // Separators are skipped before the id lookup, and the item id is matched against the
            // integer stored in the command's Tag.
            IToolbarItem toolItem = _manager.Core.GetToolbarItems().FirstOrDefault(ti => ti.GetType() != typeof(ToolStripSeparator)
                && (int)ti.GetValue(_manager.Core, IToolbarItemSetting.TOOLBAR_ITEM_ID) == (int)clickedItem.Tag);

            if (toolItem != null)
            {
                IControl control = toolItem.CreateControl();
            }
#endif
        }

        private void ApplyColors()
        {
#if UNRESOLVED_API
            VisualStyle visualStyle = VisualStyle;
            ColorScheme colorScheme = visualStyle.ColorScheme;

            symbolInputBox.Text = $@"Filter by Ticker:";

            symbolInputBox.BackColor = colorScheme.NormalPanelBackground;
            symbolInputBox.ForeColor = colorScheme.ForegroundNormal;
#endif
        }

        private void RemoveEmptyGroup(DataGridViewGroupingRow grouping)
        {
            // Removes the group header only once no rows are left under it.
            if (grouping == null || grouping.AssociatedRows.Count > 0)
                return;

            grdMain.Rows.Remove(grouping);
        }

        private void OnGroupByChanged(int groupIndex)
        {
        }

        /// <summary>
        /// Each call flips between the blackboard and default looks; the grid restyling and column
        /// rebuild that follow do not depend on which look was chosen.
        /// </summary>
        private void OnStyleCommand(object sender, CommandEventArgs e)
        {
            if (_noteStyle == NoteStyle.BlackBoard)
            {
                _noteStyle = NoteStyle.Default;
            }
            else
            {
                _noteStyle = NoteStyle.BlackBoard;
            }

#if UNRESOLVED_API
            grdMain.ColumnHeadersDefaultCellStyle.BackColor = VisualStyle.ColorScheme.Navy;
            grdMain.ColumnHeadersDefaultCellStyle.ForeColor = VisualStyle.ColorScheme.White;
            grdMain.RowsDefaultCellStyle.BackColor = VisualStyle.ColorScheme.NormalPanelBackground;
            grdMain.RowsDefaultCellStyle.ForeColor = VisualStyle.ColorScheme.ForegroundNormal;
#endif
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.AdvancedColumnHeadersBorderStyle.All = DataGridViewAdvancedCellBorderStyle.NotSet;
            grdMain.AdvancedColumnHeadersBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
#if UNRESOLVED_API
            grdMain.AdvancedColumnHeadersBorderStyle.BottomRight = DataGridViewAdvancedCellBorderStyle.NotSet;
            grdMain.DefaultCellStyle.SelectionBackColor = VisualStyle.ColorScheme.Navy;
            grdMain.DefaultCellStyle.SelectionForeColor = VisualStyle.ColorScheme.White;
#endif

            var ColumnId = new DataGridViewTextBoxColumn
            {
                HeaderText = "Id",
                DataPropertyName = "Id",
                Width = 40,
                ReadOnly = true,
                Visible = false,
            };


            var ColumnTimestamp = new DataGridViewTextBoxColumn
            {
                HeaderText = Globals.RM.GetString("Column.Timestamp"),
                ToolTipText = Globals.RM.GetString("Tooltip.EnterTimestamp"),
                DataPropertyName = "Timestamp",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft },
                Width = 130,
            };


            var ColumnPayload = new DataGridViewTextBoxColumn
            {
                HeaderText = Globals.RM.GetString("Column.Notes"),
                ToolTipText = Globals.RM.GetString("Tooltip.EnterNote"),
                DataPropertyName = "Payload",
                MinimumWidth = 400
            };

            grdMain.SuspendLayout();

            // setup data gridview
            grdMain.AutoGenerateColumns = false;
            grdMain.AllowUserToAddRows = false;
            grdMain.MultiSelect = true;
            grdMain.ReadOnly = false;

            // Column order gives the cell indices used elsewhere: 0 Id, 1 payload, 2 timestamp,
            // 3 group (the instrument), 4 edit group.
            grdMain.Columns.Clear();
            grdMain.Columns.AddRange(ColumnId,
                ColumnPayload,
                ColumnTimestamp,
                ColumnGroup,
                ColumnEditGroup);

            grdMain.RowHeadersVisible = false;

            grdMain.ResumeLayout(false);

        }

        private void OnHideFrameCommand(object sender, CommandEventArgs e)
        {
#if UNRESOLVED_API
            if (_manager.Core.OutputRenderer != null)
                _manager.Core.OutputRenderer.HideFrame = !_manager.Core.OutputRenderer.HideFrame;
#endif
        }

        private void cmenuMain_Command(object sender, CommandEventArgs e)
        {
            var menuItem = (NCommand)e.Instance;

            switch ((string)menuItem.Tag)
            {
                case "Delete":
                    // Each row's note leaves the store with it: its Id in column 0, its instrument in
                    // column 3.
                    foreach (DataGridViewRow row in grdMain.SelectedRows)
                    {
                        var note = new NoteEntry(Convert.ToInt32(row.Cells[0].Value), row.Cells[3].Value as IInstrument, DateTime.MinValue, null);
                        // Removing the row ends an edit in it first, which writes the row back.
                        grdMain.Rows.Remove(row);
                        _manager.GetNoteStore().RemoveEntry(note);
                    }
                    break;
                case "Edit":
                    grdMain.BeginEdit(true);
                    break;
                case "Create":
                    try
                    {
                        var timestamp = DateTime.Now;

                        var dialogue = new AddNotesDialog(_manager.Core);
                        // The dialog receives the opening time both in Tag and, when an instrument
                        // is selected, as formatted text.
                        dialogue.tbTimestamp.Tag = timestamp;

                        if (SelectedInstrument != null)
                        {
                            dialogue.tbTimestamp.Text = timestamp.ToString();
                        }
                        
                        dialogue.ShowDialog();
                        if (dialogue.DialogResult == DialogResult.OK)
                        {
                            // The instrument comes from the ticker typed in the dialog, not from
                            // the selected instrument, and Convert.ToDateTime throws on timestamp
                            // text it cannot parse.
                            NoteEntry oneNote = new NoteEntry(_manager.Core.InstrumentManager.GetInstrument(dialogue.tbTicker.Text), Convert.ToDateTime(dialogue.tbTimestamp.Text), dialogue.tbNotesText.Text);

                            // The id follows the highest id among the instrument's notes, so with
                            // notes 1 to 3 the new note gets id 4.
                            oneNote.Id = _manager.GetNoteStore().GetEntries(oneNote.GetInstrument()).Select(n => n.Id).DefaultIfEmpty(0).Max() + 1;

                            _manager.GetNoteStore().AddEntry(oneNote);
                            grdMain.Rows.Add(oneNote.Id, dialogue.tbNotesText.Text, dialogue.tbTimestamp.Text, oneNote.GetInstrument());
                        }
                    }
                    catch (Exception ex)
                    {
                        _manager.Core.Log.InfoException(_manager.Name, ex);

                        // Only this exact message text gets a prompt; every other exception is
                        // only logged.
                        if (ex.Message == "A item with the same key has already been added.")
                        {
                            MessageBox.Show(Globals.RM.GetString("Message.AlreadyExists"), Globals.RM.GetString("Message.InformationTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    break;

                case "RemoveGroup":

                    var selected = GetSelectedGroupForMenu();

                    // The group header itself is skipped, and RemoveEmptyGroup then drops it once
                    // no rows are left under it.
                    foreach (DataGridViewRow row in grdMain.SelectedRows)
                    {
                        if (row != selected)
                            grdMain.Rows.Remove(row);
                    }

                    RemoveEmptyGroup(selected);

                    break;
                    
            }
        }

        private void OnSortOrderChanged(object sender, EventArgs e)
        {
            TickTimer.Stop();
        }

        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            TickTimer.Start();
        }

        private object[,] GetGridData(bool selectedOnly)
        {
            return null;
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        
        private void OnInstrumentInputSelected(object sender, SInstrumentEventArgs e)
        {
            // Ignores selections made while the grid is rebuilding or before the first load has
            // finished.
            if (_loading) return;
            if (!_dataLoaded) { return; }

            grdMain.Rows.Clear();
            // An unknown or null instrument gives an empty list, so the grid is cleared.
            IList<NoteEntry> selectedNotes = _manager.GetNoteStore().GetEntries(SelectedInstrument);
            LoadInstrumentData(selectedNotes.ToList());
        }

        public bool IsDefaultCaption
        {
            get { return true; }
            set { }
        }

        public string DefaultCaption
        {
            get { return null; }
        }

        public int ImageIndex
        {
            get { return 0; }
            set { }
        }
    }
}
