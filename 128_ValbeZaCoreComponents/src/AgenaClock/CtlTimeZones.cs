/*
 * Shows the configured time zones as grid rows beside a small clock, kept current by a timer. The
 * constructor builds the controls, wires the mouse, drag and context-menu handlers and loads rows
 * from the AgenaTimeZone settings; it then starts the timer and runs one tick at once. Each tick
 * converts DateTime.Now into every row's zone id for the time cell and tooltip, and refreshes the
 * clock column text and caption. Adding, editing and deleting change the settings collection, push
 * the change to an IAgenaStateClient when one is enabled, and rebuild the grid with LoadTimeZones.
 * A drag from the clock column chooses the row that Edit then acts on.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins;
using ValbeZa.CoreComponents.BackupRestore;
using System.Diagnostics;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.CoreComponents.AgenaClock
{
    internal class CtlTimeZones : AlroniaNamedControl
    {
        /// <summary>
        /// Drag-start area of the system drag size, centred on the last left-button press. Any
        /// other press sets it to Rectangle.Empty, which blocks drag detection.
        /// </summary>
        private Rectangle dragBox;

        /// <summary>
        /// Minute and second of the latest clock text, written by UpdateClockHeader.
        /// </summary>
        private int currentMinute;

        private int currentSecond;

        private readonly ICore core;

        /// <summary>
        /// The row that Edit and Delete act on. Only OnGridDragDrop sets it, to the first dragged
        /// row, so it stays null until a drop happens and those commands do nothing before then.
        /// </summary>
        private DataGridViewRow currentRow;

        /// <summary>
        /// Key under which the column layout is saved when the window closes while floating.
        /// </summary>
        private string settingsKey;

        private global::System.ComponentModel.IContainer components;

        private global::ValbeZa.Controls.AlroniaDataGridView gridContainer;

        private Nevron.UI.WinForm.Controls.NContextMenu contextMenu;

        private Nevron.UI.WinForm.Controls.NCommand moveCommand;

        private Nevron.UI.WinForm.Controls.NCommand addCommand;

        private Nevron.UI.WinForm.Controls.NCommand editCommand;

        private global::ValbeZa.Controls.AlroniaTimer timer;

        private global::System.Windows.Forms.DataGridViewTextBoxColumn tzIdColumn;

        private global::ValbeZa.Controls.DataGridViewDateTimeColumn clockColumn;

        private global::ValbeZa.Controls.DataGridViewDateTimeColumn timeColumn;

        private global::System.Windows.Forms.DataGridViewTextBoxColumn timeZoneColumn;

        private global::System.Windows.Forms.DataGridViewTextBoxColumn timeZoneDescriptionColumn;

        private global::System.Windows.Forms.DataGridViewTextBoxColumn fullNameColumn;

        private CtlClockControl clockControl;

        public override String DefaultCaption
        {
            get { return Util.CleanResString("UI_Caption_TimeZones"); }
            set { this.Caption = value; }
        }

        /// <summary>
        /// Workspace items from AgenaClockWorkspace.SubItems; entries that are not IWorkspaceItem
        /// are dropped.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get 
            {
                return AgenaClockWorkspace.SubItems.Select(x=>x.Item).Where(x=>x is IWorkspaceItem).Cast<IWorkspaceItem>();
            }
        }

        public CtlTimeZones(ICore core)
        {
            this.settingsKey = "AgenaTimeZones";
            base.DockMode = WorkspaceDockMode.InPlace;
            this.core = core;
            // The handlers are wired after InitializeComponent because the controls they attach to
            // are created there.
            this.InitializeComponent();
            this.gridContainer.MouseDown += new MouseEventHandler(this.OnGridMouseDown);
            this.gridContainer.DragOver += new DragEventHandler(this.OnGridDragOver);
            this.gridContainer.DragDrop += new DragEventHandler(this.OnGridDragDrop);
            this.timeColumn.HeaderText = Util.CleanResString("UI_Label_Time");
            this.clockColumn.HeaderText = Util.CleanResString("UI_Label_Time");
            this.moveCommand.Items[0].Text = Util.CleanResString("UI_Menu_Move");
            this.moveCommand.Items[1].Text = String.Format(Util.CleanResString("UI_Caption_TimeZones"), new object[0]);
            this.addCommand.Items[0].Text = Util.CleanResString("UI_Menu_Add");
            this.addCommand.Items[1].Text = String.Format(Util.CleanResString("UI_Caption_TimeZones"), new object[0]);
            this.editCommand.Items[0].Text = Util.CleanResString("UI_Menu_Edit");
            this.editCommand.Items[1].Text = String.Format(Util.CleanResString("UI_Caption_TimeZones"), new object[0]);
            this.clockControl.Location = new Point(1, 1);
            // Columns are addressed by position throughout this class: 0 is tzId, 3 the clock
            // column and 5 the full name, following the AddRange order in InitializeComponent.
            this.gridContainer.Columns[0].Frozen = false;
            this.gridContainer.CellMouseEnter += new DataGridViewCellEventHandler(this.OnCellMouseEnter);
            this.gridContainer.MouseMove += new MouseEventHandler(this.OnGridMouseMove);
            this.gridContainer.MouseUp += new MouseEventHandler(this.OnGridMouseUp);
            ((NCommand)this.moveCommand.Items[0]).Click += new CommandEventHandler(this.OnMoveCommandClick);
            ((NCommand)this.addCommand.Items[0]).Click += new CommandEventHandler(this.OnAddCommandClick);
            ((NCommand)this.editCommand.Items[0]).Click += new CommandEventHandler(this.OnEditCommandClick);
            // Rows are loaded before the timer starts, so the first tick already has rows to fill.
            this.LoadTimeZones();
            this.timer.Tick += new EventHandler(this.OnTimerTick);
            this.timer.Core = core;
            this.timer.Interval = core.Settings.PluginProperties.AgenaTimeZone.TimerInterval;
            this.timer.Start();
            // Runs one tick right away instead of waiting a full TimerInterval for the first times
            // to appear.
            this.OnTimerTick(this.timer, EventArgs.Empty);
        }

        /// <summary>
        /// Sorting is switched on only for this call and then off again, so clicking the header
        /// does not reorder the rows. Rows end up in ascending order of zone id text.
        /// </summary>
        private void SortRows()
        {
            this.gridContainer.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            this.gridContainer.Sort(this.gridContainer.Columns[0], ListSortDirection.Ascending);
            this.gridContainer.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Sets each row's clock-column tooltip to the zone's current time and a last-update time.
        /// A lastUpdate of DateTime.MinValue counts as no previous update and gives a zero span;
        /// otherwise the span is the time since lastUpdate, measured per row and added to local now
        /// before the conversion. For example, with lastUpdate taken 2 ms earlier by OnTimerTick,
        /// the second line shows now plus 2 ms in the row's zone.
        /// </summary>
        private void UpdateToolTips(DateTime lastUpdate)
        {
            DateTime dateTime = lastUpdate;
            foreach (DataGridViewRow dataGridViewRow in this.gridContainer.Rows)
            {
                // Read once per row, so rows later in the loop see a slightly later time.
                DateTime now = DateTime.Now;
                String str = Convert.ToString(dataGridViewRow.Cells["tzId"].Value);
                TimeSpan timeSpan;
                if (dateTime != DateTime.MinValue)
                {
                    timeSpan = now - lastUpdate;
                }
                else
                {
                    timeSpan = default(TimeSpan);
                }
                // Each row's zone id in the tzId column must be a valid system time zone id.
                // ConvertTimeBySystemTimeZoneId throws if the id is unknown.
                dataGridViewRow.Cells[3].ToolTipText = String.Concat(
                    new object[]
					{
					    CtlTimeZones.FormatTime(TimeZoneInfo.ConvertTimeBySystemTimeZoneId(now, str)),
					    Environment.NewLine,
					    Util.CleanResString("UI_Tooltip_LastUpdate"),
					    " ",
					    CtlTimeZones.FormatUpdateTime(TimeZoneInfo.ConvertTimeBySystemTimeZoneId(TimeZoneInfo.ConvertTime(now, TimeZoneInfo.Local).Add(timeSpan), str)),
					    " ",
					    Util.CleanResString("UI_Label_TzAbbr")
					});
            }
        }

        /// <summary>
        /// Rebuilds every row from the settings. Presets come first, labelled local with an empty
        /// display name, followed by the Collection entries not flagged IsPreset, labelled custom
        /// with their DisplayName. Each row is added to the grid before its cells are filled by
        /// column name. SortRows decides the final order, and the clock text, abbreviations and
        /// full names are refreshed afterwards.
        /// </summary>
        private void LoadTimeZones()
        {
            this.gridContainer.Rows.Clear();
            foreach (AlroniaTimeZone current in this.core.Settings.PluginProperties.AgenaTimeZone.Presets)
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(this.gridContainer);
                this.gridContainer.Rows.Add(dataGridViewRow);
                dataGridViewRow.Cells["tzId"].Value = current.Id;
                dataGridViewRow.Cells["timeZoneDescriptionColumn"].Value = Util.CleanResString("UI_Label_Local");
                dataGridViewRow.Cells["timeZone"].Value = "";
            }
            foreach (AlroniaTimeZone current2 in from zone in this.core.Settings.PluginProperties.AgenaTimeZone.Collection
                                               where !zone.IsPreset
                                               select zone)
            {
                DataGridViewRow dataGridViewRow2 = new DataGridViewRow();
                dataGridViewRow2.CreateCells(this.gridContainer);
                this.gridContainer.Rows.Add(dataGridViewRow2);
                dataGridViewRow2.Cells["tzId"].Value = current2.Id;
                dataGridViewRow2.Cells["timeZoneDescriptionColumn"].Value = Util.CleanResString("UI_Label_Custom");
                dataGridViewRow2.Cells["timeZone"].Value = current2.DisplayName;
            }
            this.SortRows();
            this.UpdateClockHeader();
            this.UpdateAbbreviations();
            // After loading, no row is selected.
            this.gridContainer.ClearSelection();
        }

        /// <summary>
        /// Fills column 3 with the zone abbreviation and column 5 with the full name for the
        /// current instant, then locks the id cell.
        /// </summary>
        private void UpdateAbbreviations()
        {
            foreach (DataGridViewRow dataGridViewRow in this.gridContainer.Rows)
            {
                this.core.Legacy.GetTimeZoneInfoById(Convert.ToString(dataGridViewRow.Cells[0].Value));
                dataGridViewRow.Cells[3].Value = this.core.Legacy.GetTimeZoneAbbreviationById(Convert.ToString(dataGridViewRow.Cells[0].Value), DateTime.Now);
                dataGridViewRow.Cells[5].Value = this.core.Legacy.GetTimeZoneFullNameById(Convert.ToString(dataGridViewRow.Cells[0].Value), DateTime.Now);
                dataGridViewRow.Cells[0].ReadOnly = true;
            }
        }

        /// <summary>
        /// Looks up the row's zone in Collection with SingleOrDefault, outside the try, so
        /// duplicate ids throw to the caller. It asks for an edit through MessageParker, seeded
        /// with the current offset in minutes, or 0 when there is no entry; a null result leaves
        /// everything unchanged. On success it saves the settings, pushes the change to an enabled
        /// state client and reloads the grid. An exception inside the try, including one caused by
        /// a row with no Collection entry, is logged and skips the reload.
        /// </summary>
        private void EditTimeZone(int rowIndex)
        {
            this.UpdateClockHeader();
            AlroniaTimeZone agenaTimeZone = this.core.Settings.PluginProperties.AgenaTimeZone.Collection.SingleOrDefault((AlroniaTimeZone x) => x.Id == Convert.ToString(this.gridContainer.Rows[rowIndex].Cells["tzId"].Value));
            Double valueOrDefault = (agenaTimeZone?.Offset.TotalMinutes).GetValueOrDefault();
            TimeZoneEditResult result;
            MessageParker.Instance.GetMessage(new TimeZoneEditRequest(valueOrDefault, this.core), out result);
            if (result != null)
            {
                try
                {
                    if (result.IsOffsetChanged())
                    {
                        TimeSpan timeSpan = TimeSpan.FromMinutes(Convert.ToDouble(result.Offset));
                        // Truncates the offset to whole seconds: 90.76 minutes is 5445.6 seconds,
                        // floored to 5445, which gives 90.75 minutes.
                        agenaTimeZone.Offset = TimeSpan.FromMinutes((Double)global::System.Math.Floor(timeSpan.TotalSeconds) / 60.0);
                        // When the offset changes, the name is kept from the grid's timeZone cell
                        // rather than taken from the result.
                        agenaTimeZone.DisplayName = (string)this.gridContainer.Rows[rowIndex].Cells["timeZone"].Value;
                    }
                    else
                    {
                        agenaTimeZone.DisplayName = result.DisplayName;
                    }
                    this.core.Settings.PluginProperties.AgenaTimeZone.Update();
                    IAgenaStateClient service = this.core.Services.GetService<IAgenaStateClient>();
                    if (service != null && service.Enabled)
                    {
                        service.Update<AlroniaTimeZone>(agenaTimeZone);
                    }
                    this.LoadTimeZones();
                }
                catch (Exception ex)
                {
                    this.core.OkAlerts.LogException("Fehler beim Bearbeiten der Zeitzone.", ex);
                }
            }
        }

        /// <summary>
        /// Single needs exactly one Collection entry with the row's id; no match or several matches
        /// throw, and the exception is logged. The grid is reloaded whether or not the removal
        /// succeeded.
        /// </summary>
        private void DeleteTimeZone(int rowIndex)
        {
            String text = Convert.ToString(this.gridContainer.Rows[rowIndex].Cells["tzId"].Value);
            try
            {
                AlroniaTimeZone agenaTimeZone = this.core.Settings.PluginProperties.AgenaTimeZone.Collection.Single((AlroniaTimeZone x) => x.Id == text);
                this.core.Settings.PluginProperties.AgenaTimeZone.Remove(agenaTimeZone);
                IAgenaStateClient service = this.core.Services.GetService<IAgenaStateClient>();
                if (service != null && service.Enabled)
                {
                    service.Delete<AlroniaTimeZone>(agenaTimeZone);
                }
            }
            catch (Exception ex)
            {
                this.core.OkAlerts.LogException("Die Zeitzone '" + text + "' konnte nicht gelöscht werden.", ex);
            }
            this.LoadTimeZones();
        }

        /// <summary>
        /// Writes the clock column's Text as 24-hour time, e.g. 09:05:07, and also keeps the minute
        /// and second in fields.
        /// </summary>
        private void UpdateClockHeader()
        {
            DateTime now = DateTime.Now;
            this.currentMinute = now.Minute;
            this.currentSecond = now.Second;
            this.clockColumn.Text = String.Format("{0}:{1:00}:{2:00}", now.ToString("HH"), this.currentMinute, this.currentSecond);
        }

        private static bool AreEqual(AlroniaTimeZone first, AlroniaTimeZone second)
        {
            return first == second;
        }

        /// <summary>
        /// Climbs the logical-parent chain until a control with a host is found.
        /// </summary>
        private IWindowControlHost GetHost(AlroniaNamedControl control)
        {
            return control.Docking.Host ?? this.GetHost(control.Docking.LogicalParent);
        }

        private static string FormatTime(DateTime time)
        {
            return time.ToString("HH:mm:ss");
        }

        private static string FormatUpdateTime(DateTime time)
        {
            return time.ToString("HH:mm:ss");
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // The core's timer service may tick on another thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.OnTimerTick), sender, e);
                return;
            }
            // A tick queued by BeginInvoke can arrive after the control has been disposed; it
            // stops here.
            if (this.IsDisposed)
                return;
            // One timestamp serves as lastUpdate for the tooltips and as the source for every
            // row's time cell.
            DateTime now = DateTime.Now;
            this.UpdateToolTips(now);
            this.UpdateClockHeader();
            // The caption shows the local zone's standard name, even while daylight saving time is
            // in effect.
            this.clockControl.ClockTick(now, TimeZoneInfo.Local.StandardName);
            foreach (DataGridViewRow dataGridViewRow in this.gridContainer.Rows)
            {
                // Column 0 holds the zone id, and an unknown id makes the conversion throw.
                dataGridViewRow.Cells["timeColumn"].Value = CtlTimeZones.FormatTime(TimeZoneInfo.ConvertTimeBySystemTimeZoneId(now, Convert.ToString(dataGridViewRow.Cells[0].Value)));
            }
        }

        private void OnAddCommandClick(object sender, CommandEventArgs e)
        {
            // The new zone starts as the local one; the select form names it only when it is confirmed.
            AlroniaTimeZone timeZone = new AlroniaTimeZone { Id = TimeZoneInfo.Local.Id };
            this.core.Services.InstallService<ISelectTimeZoneFormService>().Do(delegate(ISelectTimeZoneFormService service)
            {
                service.TimeZone = timeZone;
                service.Show();
            });
            // A null DisplayName means the selection was not confirmed, so nothing is stored.
            if (timeZone.DisplayName == null)
                return;
            this.core.Settings.PluginProperties.AgenaTimeZone.Collection.Add(timeZone);
            this.core.Settings.PluginProperties.AgenaTimeZone.Update();
            IAgenaStateClient stateClient = this.core.Services.GetService<IAgenaStateClient>();
            if (stateClient != null && stateClient.Enabled)
            {
                stateClient.Update<AlroniaTimeZone>(timeZone);
            }
            this.LoadTimeZones();
            // Ticks at once so the new row shows its time without waiting for the timer.
            this.OnTimerTick(this.timer, EventArgs.Empty);
        }

        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // With a 4 by 4 drag size, a press at (100, 50) gives a box starting at (98,
                    // 48); a drag can start only once the pointer leaves that box.
                    this.dragBox = new Rectangle(new Point(e.X - SystemInformation.DragSize.Width / 2, e.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                }
                else
                {
                    this.dragBox = Rectangle.Empty;
                }
            }
            catch (Exception ex)
            {
                this.core.OkAlerts.LogException("Error on drag and drop row", ex);
            }
        }

        private void OnCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, which is why the range is checked.
            bool flag = e.RowIndex >= 0 && e.RowIndex < this.gridContainer.Rows.Count;
            if (flag)
            {
                DataGridViewRow dataGridViewRow = this.gridContainer.Rows[e.RowIndex];
                dataGridViewRow.Cells[0].ToolTipText = Util.CleanResString("UI_Tooltip_TimezoneId");
            }
        }

        private void OnMoveCommandClick(object sender, CommandEventArgs e)
        {
            // Nothing happens without a selected row. The first selected row's zone is looked up
            // in Collection, giving null when there is no entry, and is handed to the select form;
            // duplicate ids make SingleOrDefault throw, and that exception is logged.
            bool flag = this.gridContainer.SelectedRows.Count == 0;
            if (!flag)
            {
                try
                {
                    String text = Convert.ToString(this.gridContainer.SelectedRows[0].Cells["tzId"].Value);
                    AlroniaTimeZone timeZone = this.core.Settings.PluginProperties.AgenaTimeZone.Collection.SingleOrDefault((AlroniaTimeZone x) => x.Id == text);
                    this.core.Services.InstallService<ISelectTimeZoneFormService>().Do(delegate(ISelectTimeZoneFormService service)
                    {
                        service.TimeZone = timeZone;
                        service.Show();
                    });
                }
                catch (Exception ex)
                {
                    this.core.OkAlerts.LogException("Die Zeitzone konnte nicht geändert werden.", ex, false);
                }
            }
        }

        private void OnEditCommandClick(object sender, CommandEventArgs e)
        {
            bool flag = this.currentRow == null;
            if (!flag)
            {
                this.EditTimeZone(this.currentRow.Index);
            }
        }

        private void OnDeleteCommandClick(object sender, CommandEventArgs e)
        {
            bool flag = this.currentRow == null;
            if (!flag)
            {
                this.DeleteTimeZone(this.currentRow.Index);
            }
        }

        /// <summary>
        /// There are three cases. A drag flagged on an earlier move starts here and sends the
        /// selected row indexes as a List&lt;int&gt;; DoDragDrop returns only when the drag ends,
        /// and then the flag is cleared. Otherwise, a left-button move that leaves the drag box
        /// flags a drag only if the press began on a row in column 3. Any other move clears the
        /// selection when the pointer is off the rows or over column 3.
        /// </summary>
        private void OnGridMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                bool isDragging = this.gridContainer.IsDragging;
                if (isDragging)
                {
                    this.gridContainer.DoDragDrop(((IEnumerable<int>)this.gridContainer.GetSelectedRowIndexes()).ToList<int>(), DragDropEffects.Copy);
                    this.gridContainer.IsDragging = false;
                }
                else
                {
                    bool flag = e.Button == MouseButtons.Left && this.dragBox != Rectangle.Empty && !this.dragBox.Contains(e.X, e.Y);
                    if (flag)
                    {
                        DataGridView.HitTestInfo hitTestInfo = this.gridContainer.HitTest(this.dragBox.X, this.dragBox.Y);
                        this.gridContainer.IsDragging = (hitTestInfo.RowIndex != -1 && hitTestInfo.ColumnIndex == 3);
                    }
                    else
                    {
                        DataGridView.HitTestInfo hitTestInfo2 = this.gridContainer.HitTest(e.X, e.Y);
                        bool flag2 = hitTestInfo2.RowIndex == -1 || hitTestInfo2.ColumnIndex == 3;
                        if (flag2)
                        {
                            this.gridContainer.ClearSelection();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Write(ex.ToString());
            }
        }

        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            bool flag = e.Button == MouseButtons.Right;
            if (flag)
            {
                // Edit is hidden unless exactly one row is selected and it is not the last; Move
                // is hidden unless exactly one row is selected and it is not the first. With three
                // rows, selecting row 0 shows Edit and hides Move, and selecting row 2 does the
                // opposite.
                bool flag2 = this.gridContainer.SelectedRows.Count != 1 || this.gridContainer.SelectedRows[0].Index == this.gridContainer.Rows.Count - 1;
                bool flag3 = this.gridContainer.SelectedRows.Count != 1 || this.gridContainer.SelectedRows[0].Index == 0;
            
                this.editCommand.Visible = !flag2;
                this.moveCommand.Visible = !flag3;
                this.addCommand.Visible = true;
                // Add is always offered, so the menu opens on every right-click.
                this.contextMenu.Show(this.gridContainer, e.X, e.Y);
            }
        }

        private void OnGridDragOver(object sender, DragEventArgs e)
        {
            // Any data over the grid is accepted as a copy; OnGridDragDrop decides what it can
            // use.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Expects the List&lt;int&gt; of row indexes sent by OnGridMouseMove; any other data
        /// yields null and is ignored. The drop point arrives in screen coordinates and is
        /// converted before the hit test. A drop on a row makes the first dragged row the current
        /// row, not the row under the pointer.
        /// </summary>
        private void OnGridDragDrop(object sender, DragEventArgs e)
        {
            IReadOnlyList<int> readOnlyList = (IReadOnlyList<int>)e.Data.GetData(typeof(List<int>));
            Point point = this.gridContainer.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hitTestInfo = this.gridContainer.HitTest(point.X, point.Y);
            bool flag = hitTestInfo.RowIndex == -1 || readOnlyList == null || readOnlyList.Count == 0;
            if (!flag)
            {
                this.currentRow = this.gridContainer.Rows[readOnlyList[0]];
            }
        }

        /// <summary>
        /// Stores the given settings under settingsKey through BackupRestore.nJfltscaSi.
        /// </summary>
        private void SaveColumnSettings(List<AlroniaTimeZonesColumnsSettings> settings)
        {
            ValbeZa.CoreComponents.BackupRestore.BackupRestore.nJfltscaSi(this.settingsKey, settings);
        }

        /// <summary>
        /// The column layout is saved only when the window sits in a floating window. Active is
        /// cleared either way, and AgenaClock reads that flag when deciding whether to keep its
        /// refresh timer registered.
        /// </summary>
        public override void OnClosing(ref bool cancel)
        {
            bool isHostedInFloatingWindow = this.GetHost(this).IsHostedInFloatingWindow;
            if (isHostedInFloatingWindow)
            {
                Utilities.SaveColumnsSettings(this.gridContainer, this.settingsKey, this.core.Settings);
            }
            this.core.Settings.PluginProperties.AgenaTimeZone.Active = false;
            base.OnClosing(ref cancel);
        }

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Columns.AddRange order fixes the positions used by index elsewhere: 0 tzId, 1
        /// description, 2 timeZone, 3 clockColumn, 4 timeColumn, 5 fullNameColumn. In each menu
        /// command, Items[0] is the entry whose Click event the constructor wires.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(typeof(CtlTimeZones));
            Nevron.UI.WinForm.Controls.NCommand nCommand = new Nevron.UI.WinForm.Controls.NCommand();
            Nevron.UI.WinForm.Controls.NCommand nCommand2 = new Nevron.UI.WinForm.Controls.NCommand();
            Nevron.UI.WinForm.Controls.NCommand nCommand3 = new Nevron.UI.WinForm.Controls.NCommand();
            this.components = new global::System.ComponentModel.Container();
            this.gridContainer = new global::ValbeZa.Controls.AlroniaDataGridView();
            this.clockControl = new CtlClockControl();
            this.timeColumn = new global::ValbeZa.Controls.DataGridViewDateTimeColumn();
            this.tzIdColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timeZoneColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timeZoneDescriptionColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullNameColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clockColumn = new global::ValbeZa.Controls.DataGridViewDateTimeColumn();
            this.timer = new global::ValbeZa.Controls.AlroniaTimer(this.components);
            this.contextMenu = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.moveCommand = new Nevron.UI.WinForm.Controls.NCommand();
            this.addCommand = new Nevron.UI.WinForm.Controls.NCommand();
            this.editCommand = new Nevron.UI.WinForm.Controls.NCommand();
            ((global::System.ComponentModel.ISupportInitialize)this.gridContainer).BeginInit();
            base.SuspendLayout();
            nCommand.Image = global::ValbeZa.CoreComponents.Properties.Resources._824_16x16_72;
            nCommand.Text = "Move Time Zone";
            nCommand2.Image = global::ValbeZa.CoreComponents.Properties.Resources._148_16x16_72;
            nCommand2.Text = "Add Time Zone";
            nCommand3.Image = global::ValbeZa.CoreComponents.Properties.Resources._394_16x16_72;
            nCommand3.Text = "Edit Time Zone";
            this.moveCommand.Items.AddRange(new global::Nevron.UI.WinForm.Controls.NWidget[]
			{
				nCommand,
				new global::Nevron.UI.WinForm.Controls.NSeparatorCommand(),
				new global::Nevron.UI.WinForm.Controls.NCommand("", global::ValbeZa.CoreComponents.Properties.Resources._272_16x16_72)
			});
            this.addCommand.Items.AddRange(new global::Nevron.UI.WinForm.Controls.NWidget[]
			{
				nCommand2,
				new global::Nevron.UI.WinForm.Controls.NSeparatorCommand(),
				new global::Nevron.UI.WinForm.Controls.NCommand("", global::ValbeZa.CoreComponents.Properties.Resources._272_16x16_72)
			});
            this.editCommand.Items.AddRange(new global::Nevron.UI.WinForm.Controls.NWidget[]
			{
				nCommand3,
				new global::Nevron.UI.WinForm.Controls.NSeparatorCommand(),
				new global::Nevron.UI.WinForm.Controls.NCommand("", global::ValbeZa.CoreComponents.Properties.Resources._959_16x16_72)
			});
            ((global::System.ComponentModel.ISupportInitialize)this.contextMenu).BeginInit();
            this.contextMenu.Items.AddRange(new global::Nevron.UI.WinForm.Controls.NWidget[]
			{
				this.moveCommand,
				this.addCommand,
				this.editCommand
			});
            this.contextMenu.Name = "menu";
            this.gridContainer.AllowDrop = true;
            this.gridContainer.AllowUserToAddRows = false;
            this.gridContainer.AllowUserToDeleteRows = false;
            this.gridContainer.AllowUserToResizeColumns = true;
            this.gridContainer.AllowUserToResizeRows = false;
            this.gridContainer.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridContainer.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]
			{
				this.tzIdColumn,
				this.timeZoneDescriptionColumn,
				this.timeZoneColumn,
				this.clockColumn,
				this.timeColumn,
				this.fullNameColumn
			});
            this.gridContainer.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.gridContainer.Location = new global::System.Drawing.Point(0, 0);
            this.gridContainer.MultiSelect = false;
            this.gridContainer.Name = "gridContainer";
            this.gridContainer.RowHeadersVisible = false;
            this.gridContainer.RowHeadersWidth = 4;
            this.gridContainer.RowTemplate.Height = 60;
            this.gridContainer.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridContainer.Size = new global::System.Drawing.Size(569, 63);
            this.gridContainer.TabIndex = 0;
            this.clockControl.BackColor = global::System.Drawing.Color.White;
            this.clockControl.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.clockControl.Location = new global::System.Drawing.Point(0, 0);
            this.clockControl.Name = "clockControl";
            this.clockControl.Size = new global::System.Drawing.Size(200, 63);
            this.clockControl.TabIndex = 100;
            this.timeColumn.ExcludeFromColumnSelectorMenu = false;
            this.timeColumn.HeaderText = "Time";
            this.timeColumn.Name = "timeColumn";
            this.timeColumn.ReadOnly = true;
            this.timeZoneDescriptionColumn.HeaderText = "";
            this.timeZoneDescriptionColumn.Name = "timeZoneDescriptionColumn";
            this.timeZoneDescriptionColumn.ReadOnly = true;
            this.fullNameColumn.HeaderText = "Time Zone";
            this.fullNameColumn.Name = "fullNameColumn";
            this.fullNameColumn.ReadOnly = true;
            this.fullNameColumn.Width = 250;
            this.tzIdColumn.FillWeight = 99f;
            this.tzIdColumn.HeaderText = "Country";
            this.tzIdColumn.Name = "tzId";
            this.tzIdColumn.ReadOnly = true;
            this.tzIdColumn.Width = 99;
            this.timeZoneColumn.FillWeight = 75f;
            this.timeZoneColumn.HeaderText = "Time Zone";
            this.timeZoneColumn.Name = "timeZone";
            this.timeZoneColumn.ReadOnly = true;
            this.timeZoneColumn.Width = 150;
            this.clockColumn.ExcludeFromColumnSelectorMenu = false;
            this.clockColumn.Frozen = true;
            this.clockColumn.HeaderText = "Time";
            this.clockColumn.Name = "clockColumn";
            this.clockColumn.ReadOnly = true;
            this.clockColumn.Width = 200;
            this.timer.ClosesInPlaceSettingsForm = false;
            base.AllowDrop = true;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.clockControl);
            base.Controls.Add(this.gridContainer);
            base.Name = "TimeZones";
            base.Size = new global::System.Drawing.Size(569, 260);
            ((global::System.ComponentModel.ISupportInitialize)this.gridContainer).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.contextMenu).EndInit();
            base.ResumeLayout(false);
        }
    }
}
