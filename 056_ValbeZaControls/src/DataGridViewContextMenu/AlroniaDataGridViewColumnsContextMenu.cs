/*
 * Builds a right-click menu for a grid's column headers that shows, hides and resizes columns,
 * selects or clears all rows, and recolors the clicked column. The constructor fills a fixed item
 * list, and the rest of the class reaches items by position (1 visible, 2 invisible, 3 resize, 5
 * and 6 selection, 8 background color), so the order of that list must stay in step with every
 * index used below. Show must run before a command is handled: it stores the clicked column and
 * rebuilds the three column submenus from the grid's current state. OnCommandClick then changes
 * the grid directly and raises ColumnColorsChanged after a recolor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls.Extensions;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls.Renderers;
using System.Drawing;

using ValbeZa.Helper;

namespace ValbeZa.Controls.DataGridViewContextMenu
{
    public class AlroniaDataGridViewColumnsContextMenu : NContextMenu
    {
     	# region MyRegion
     	
      	/// <summary>
      	/// Handler lists for the three events, kept as fields so the class can invoke them; each is
      	/// null until a handler is added.
      	/// </summary>
      	private EventHandler columnColorsChanged;
        private EventHandler columnsSelected;
        private EventHandler columnsResized;
        /// <summary>
        /// Read by the constructor to decide whether the Extend group is appended.
        /// </summary>
        private bool enableExtendMenuItem;

        public event EventHandler ColumnColorsChanged
        {
            add { columnColorsChanged = (EventHandler)MulticastDelegate.Combine(columnColorsChanged, value); }
            remove { columnColorsChanged = (EventHandler)MulticastDelegate.Remove(columnColorsChanged, value); }
        }

        public event EventHandler ColumnsSelected
        {
            add { columnsSelected = (EventHandler)MulticastDelegate.Combine(columnsSelected, value); }
            remove { columnsSelected = (EventHandler)MulticastDelegate.Remove(columnsSelected, value); }
        }

        public event EventHandler ColumnsResized
        {
            add { columnsResized = (EventHandler)MulticastDelegate.Combine(columnsResized, value); }
            remove { columnsResized = (EventHandler)MulticastDelegate.Remove(columnsResized, value); }
        }
        
        public bool EnableExtendMenuItem
        {
            get { return enableExtendMenuItem; }
            set { enableExtendMenuItem = value; }
        }
        
        public bool ShowChangeColumnColorsCommand { get; set; }

        /// <summary>
        /// Grid whose columns the menu lists and changes; ColumnColorsChanged is raised with it as
        /// sender.
        /// </summary>
        readonly DataGridView grid;
        /// <summary>
        /// Column the menu was last shown for; the Background Color command recolors it, so it is
        /// null until Show has run.
        /// </summary>
        DataGridViewColumn curColumn;

        public AlroniaDataGridViewColumnsContextMenu(NDataGridView grid)
        {
            this.ShowChangeColumnColorsCommand = true;

            this.EnableExtendMenuItem = true;

            this.SetRenderer(new AlroniaContentMenuRender(grid));

            this.grid = grid;

            // In the designer no items are added, so the index-based code in Show and
            // OnCommandClick expects a running control.
            if (!grid.IsInDesignMode)
            {
                // Items 0, 4 and 7 are group headers padded with spaces and created with false;
                // the others are clickable labels. Labels go through TranslateLabel with the
                // English text as fallback, except item 8, whose fallback is empty.
                this.Items.AddRange(new MenuLabelItem[] {
                new _MenuLabelItem(" " + Core.Instance.LanguageManager.TranslateLabel("cmnuDataColumns", "Data Columns") + " ", false),
                new MenuLabelItem(Core.Instance.LanguageManager.TranslateLabel("cmnuVisibleColumns", "Visible Columns")),
                new MenuLabelItem(Core.Instance.LanguageManager.TranslateLabel("cmnuInvivibleColumns", "Invisible Columns")),
                new MenuLabelItem(Core.Instance.LanguageManager.TranslateLabel("cmnuResizeColumns", "Resize Columns")),
                new _MenuLabelItem(" " + Core.Instance.LanguageManager.TranslateLabel("cmnuSelection", "Selection") + " ", false),
                new MenuLabelItem(Core.Instance.LanguageManager.TranslateLabel("cmnuSelectAll", "Select All")),
                new MenuLabelItem(Core.Instance.LanguageManager.TranslateLabel("cmnuDeselectAll", "Deselect All")),
                new _MenuLabelItem(" " + Core.Instance.LanguageManager.TranslateLabel("cmnuProperties", "Properties") + " ", false),
                new MenuLabelItem(Core.Instance.LanguageManager.TranslateLabel("cmnuBackgroundColor", ""))});
                // EnableExtendMenuItem was set to true just above, so the three Extend items are
                // appended here; setting the property after construction does not add or remove
                // them.
                if (enableExtendMenuItem)
                {
                    this.Items.Add(new _MenuLabelItem("Extend", false));
                    this.Items.Add(new MenuLabelItem("Select Alert"));
                    this.Items.Add(new MenuLabelItem("Select Strategy"));
                }

                // EndGroup closes each group after its last item: 0 the header, 3 the column
                // commands, 7 the Properties header, 9 the Extend header. Index 9 exists only when
                // the Extend items were appended.
                this.Items[0].EndGroup = true;
                this.Items[3].EndGroup = true;
                this.Items[7].EndGroup = true;
                this.Items[9].EndGroup = true;
            }
        }

        private void NotifyColumnColorsChanged()
        {
            if (this.columnColorsChanged != null)
            	columnColorsChanged(grid, EventArgs.Empty);
        }

        /// <summary>
        /// Example: columns A (visible, resizable True), B (hidden), C (visible, resizable NotSet);
        /// Show(A) gives a visible submenu of A and C, an invisible submenu of B, and an empty
        /// resize submenu because A is the clicked column and C is not True, so item 3 is disabled.
        /// </summary>
        public void Show(DataGridViewColumn column, Point screenLocation)
        {
            curColumn = column;

            // Item 8, the background color command, is greyed out when
            // ShowChangeColumnColorsCommand is false.
            this.Items[8].Enabled = this.ShowChangeColumnColorsCommand;


            // Each submenu is reset before refilling so entries from a previous Show are not kept;
            // each entry carries its column in Tag, which OnCommandClick and ResizeSelectedColumn
            // cast back.
            this.Items[1].SubMenu.Reset();
            this.Items[1].SubMenu.Items.AddRange(grid.Columns.Cast<DataGridViewColumn>().Where(n => n.Visible).Select(n =>
                    new MenuIconItem(n.HeaderText, true) { Tag = n, Checked = true }).ToArray());
            // An empty submenu is disabled rather than opened with no entries.
            if (grid.Columns.Cast<DataGridViewColumn>().Where(n => n.Visible).Count() == 0)
            {
                this.Items[1].Enabled = false;
            }
            else
            {
                this.Items[1].Enabled = true;
            }

            this.Items[2].SubMenu.Reset();
            this.Items[2].SubMenu.Items.AddRange(grid.Columns.Cast<DataGridViewColumn>().Where(n => !n.Visible).Select(n =>
                    new MenuIconItem(n.HeaderText, true) { Tag = n, Checked = false }).ToArray());
            if (grid.Columns.Cast<DataGridViewColumn>().Where(n => !n.Visible).Count() == 0)
            {
                this.Items[2].Enabled = false;
            }
            else
            {
                this.Items[2].Enabled = true;
            }

            this.Items[3].SubMenu.Reset();
            // Resize candidates must be visible and have Resizable set to True; the clicked column
            // is left out by header text, so any other column sharing that header text is left out
            // too.
            var resizeSubMenuColumns = grid.Columns.Cast<DataGridViewColumn>().Where(n => n.Resizable == DataGridViewTriState.True && n.Visible && n.HeaderText != column.HeaderText).ToArray();
            
            this.Items[3].SubMenu.Items.AddRange(resizeSubMenuColumns.Select(n => new MenuIconItem(n.HeaderText, true) { Checked = true, Tag = n }).ToArray());
            
            if (resizeSubMenuColumns.Length == 0)
            {
                this.Items[3].Enabled = false;
            }
            else
            {
                this.Items[3].Enabled = true;
            }

            // Select All and Deselect All are disabled while the grid has no DataSource.
            this.Items[5].Enabled = grid.DataSource != null;
            this.Items[6].Enabled = grid.DataSource != null;

            base.Show(screenLocation);
        }

        /// <summary>
        /// Commands are matched by their displayed text against fixed English strings; a label
        /// translated to other text matches no case and only reaches the base handler, which runs
        /// after every case.
        /// </summary>
        protected override void OnCommandClick(object sender, CommandEventArgs e)
        {
            switch (e.Command.Text)
            {
                case "Show All Columns":
                    // ToArray runs the Select, which makes each column visible and checks its
                    // entry, before submenu 2 is reset; the same entry objects are then added to
                    // submenu 1.
                    this.Items[1].SubMenu.Items.AddRange(
                        this.Items[2].SubMenu.Items.Cast<MenuIconItem>().Select(n =>
                            {
                                n.Checked = true;
                                ((DataGridViewColumn)n.Tag).Visible = true;
                                return n;
                            }).ToArray());
                    this.Items[2].SubMenu.Reset();
                    this.Items[2].Enabled = false;
                    this.Items[1].Enabled = true;
                    break;
                case "Hide All Columns":
                    // Mirror of the case above: entries go from the visible submenu to the
                    // invisible one and every listed column is hidden.
                    this.Items[2].SubMenu.Items.AddRange(
                        this.Items[1].SubMenu.Items.Cast<MenuIconItem>().Select(n =>
                        {
                            n.Checked = false;
                            ((DataGridViewColumn)n.Tag).Visible = false;
                            return n;
                        }).ToArray());
                    this.Items[1].SubMenu.Reset();
                    this.Items[1].Enabled = false;
                    this.Items[2].Enabled = true;
                    break;
                case "Select All":
                    grid.SelectAll();
                    break;
                case "Deselect All":
                    grid.ClearSelection();
                    break;
                case "Background Color":
                    // Every column is reset to white before the chosen color goes on curColumn, so
                    // at most one column keeps a custom back color; cancelling the dialog changes
                    // nothing and raises no event.
                    ColorDialog colorDialog = new ColorDialog();
                    if (colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        foreach (DataGridViewColumn column in grid.Columns)
                        {
                            column.DefaultCellStyle.BackColor = Color.White;
                        }
                        curColumn.DefaultCellStyle.BackColor = colorDialog.Color;
                        RaiseColumnColorsChanged();
                    }
                    break;
            }

            base.OnCommandClick(sender, e);
        }

        /// <summary>
        /// Raises ColumnColorsChanged with the grid as sender, the same as
        /// NotifyColumnColorsChanged.
        /// </summary>
        void RaiseColumnColorsChanged()
        {
         	if (this.columnColorsChanged != null)
            	columnColorsChanged(grid, EventArgs.Empty);
        }

        /// <summary>
        /// The three handlers below find their submenu by comparing item text with the translated
        /// label and taking the last match, then pass that submenu as sender to ColumnsSelected;
        /// Last throws if no item carries that text.
        /// </summary>
        void OnResizeColumnsSelected()
        {
            if (columnsSelected != null)
            	columnsSelected(this.Items.Cast<MenuLabelItem>().Last(n => n.Text == Core.Instance.LanguageManager.TranslateLabel("cmnuResizeColumns", "Resize Columns")).SubMenu, EventArgs.Empty);
        }

        void OnInvisibleColumnsSelected()
        {
         	if (columnsSelected != null)
            	columnsSelected(this.Items.Cast<MenuLabelItem>().Last(n => n.Text == Core.Instance.LanguageManager.TranslateLabel("cmnuInvivibleColumns", "Invisible Columns")).SubMenu, EventArgs.Empty);
        }

        void OnVisibleColumnsSelected()
        {
        	if (columnsSelected != null)
            	columnsSelected(this.Items.Cast<MenuLabelItem>().Last(n => n.Text == Core.Instance.LanguageManager.TranslateLabel("cmnuVisibleColumns", "Visible Columns")).SubMenu, EventArgs.Empty);
        }

        /// <summary>
        /// Applies the selected resize entry: checked makes its column resizable and Fill-sized,
        /// unchecked sets AutoSizeMode to None. SelectedItem must be set, or reading its Tag fails.
        /// </summary>
        void ResizeSelectedColumn()
        {
            var subMenu = this.Items.Cast<MenuLabelItem>().Last(n => n.Text == Core.Instance.LanguageManager.TranslateLabel("cmnuResizeColumns", "Resize Columns")).SubMenu;

            var column = ((DataGridViewColumn)subMenu.SelectedItem.Tag);
            column.Resizable = subMenu.SelectedItem.Checked.ToTriState();
            column.AutoSizeMode = subMenu.SelectedItem.Checked ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
        }
       
        #endregion
    }
}
