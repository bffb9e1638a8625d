/*
 * Column handling for Nevron tree lists. A context menu, opened with the column under the pointer,
 * rebuilds its items each time it drops down: restore layout, hide the column if allowed, and a
 * submenu listing collapsed columns; clicks restore the layout or change a column's Visibility. A
 * user control lists visible columns with check boxes that switch their visibility. The tree list
 * subclass disposes its context menu along with itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;
using ValbeZa.Helper.Extensions;
using ValbeZa.Plugins;
using Point = System.Drawing.Point;
using WinLayout = Nevron.UI.WinForm.Layout;

namespace ValbeZa.Controls
{
    public class AlroniaTreeListColumnsContextMenu : NContextMenu
    {
        #region Properties
        private NTreeListColumn _currentSelectedColumn;
        private readonly NTreeList _treeList;
        #endregion

        #region Constructor
        public AlroniaTreeListColumnsContextMenu(NTreeList list){
        
            _treeList = list;
        
        }
        #endregion

        #region [Public] Methods
        /// <summary>
        /// Use this overload rather than the base Show so the column is stored; the hide command
        /// acts on that stored column.
        /// </summary>
        public void Show(NTreeListColumn column, Point screenLocation)
        {
            _currentSelectedColumn = column;
            Show(_treeList, screenLocation);
        }
        #endregion

        #region Events
        protected override void OnCommandClick(object sender, CommandEventArgs e)
        {
            base.OnCommandClick(sender, e);

            switch (e.Action){
            
                // The whole menu is rebuilt on every drop-down so it reflects the current column
                // visibility; BeginChange and EndChange bracket the rebuild.
                case CommandExecutionAction.DropDownShowing:

                    BeginChange();

                    var mainMenu = this;

                    mainMenu.MenuItems.Clear();

                    mainMenu.MenuItems.Add(
                        new NCommandMenuItem(DefaultCommandIds.RestoreColumnLayout, "Restore Default Layout"));

                    //single column commands
                    if (_currentSelectedColumn != null && _currentSelectedColumn.AllowHide){
                    
                        mainMenu.MenuItems.Add(
                            new NCommandMenuItem(DefaultCommandIds.HideCurrentColumn, "Hide Current Column"));
                    
                    }

                    //check if we cannot show any columns
                    var hiddenColumns = _treeList.Columns.Where(x => x.ComputedVisibility == Visibility.Collapse);

                    //list box
                    var listBox = new NListBox();

                    listBox.ItemAppearance.IndicateDisabled = true;

                    listBox.SelectionMode = SelectionMode.One;

                    listBox.Name = DefaultCommandIds.ShowColumnList;

                    listBox.BorderStyle = new NBorderStyle(new NBorder(new NDashStyle(NDashType.Solid), 1, Color.Gray));

                    listBox.Dock = WinLayout.DockStyle.Fill;

                    //menu
                    var menu = new NContextMenu();

                    menu.MenuAppearance.IndicateControlPalette = true;

                    var menuItem = new NLayoutMenuItem(listBox);

                    menuItem.PopupSize = new Size(listBox.GetOptimalWidth(500, true), -1);

                    menu.MenuItems.Add(menuItem);

                    menu.Name = DefaultCommandIds.ShowColumnList;

                    // With no collapsed columns the Show Column item is added disabled and without
                    // a submenu.
                    if (hiddenColumns.Any()){
                    
                        var cm =
                            new NCommandMenuItem(DefaultCommandIds.ShowColumnList, "Show Column", menu);

                        mainMenu.MenuItems.Add(cm);
                    
                    }
                    else{
                        mainMenu.MenuItems.Add(
                            new NCommandMenuItem(DefaultCommandIds.ShowColumnList, "Show Column", null)
                                {State = CommandState.Disabled});
                    }

                    //fill column list box
                    listBox.Items.Clear();

                    foreach (var hiddenColumn in hiddenColumns){

                        // Each item carries its column as CommandParameter, which the ShowColumn
                        // branch casts back to make it visible.
                        listBox.Items.Add(new NListBoxItem(CommandDispatcher, DefaultCommandIds.ShowColumn,
                            hiddenColumn.HeaderCaption) {CommandParameter = hiddenColumn});
                    }

                    // Marks the drop-down as handled once the rebuild is done.
                    e.CommandHandled = true;
                  
                    EndChange();

                    break;
                   
                case CommandExecutionAction.Normal:

                    //restore default
                    if (e.CommandID == DefaultCommandIds.RestoreColumnLayout){
                    
                        // Delegates the reset to the tree list, which decides what the default
                        // layout is.
                        _treeList.ResetColumnLayout();
                        e.CommandHandled = true;
                    
                    }
                    else if (e.CommandID == DefaultCommandIds.HideCurrentColumn){
                    
                        _currentSelectedColumn.Visibility = Visibility.Collapse;
                    
                    }
                    else if (e.CommandID == DefaultCommandIds.ShowColumn){
                    
                        // SourceItem is the list box item clicked in the submenu.
                        var column = (NTreeListColumn) e.SourceItem.CommandParameter;
                        column.Visibility = Visibility.Visible;
                    
                    }

                    break;
                    
            
            }

        }
        #endregion
    }

    /// <summary>
    /// Lists the columns that are visible at construction, all checked; columns already collapsed
    /// are not listed.
    /// </summary>
    public class CtlAlroniaTreeListChooseColumns : AlroniaBaseUserControl
    {      
        public CtlAlroniaTreeListChooseColumns(NTreeList list){
        
            NListBox listBox = new NListBox();


            foreach (var column in list.Columns.Where(column => column.Visibility == Visibility.Visible))
            {
                var item = new NListBoxItem(column.HeaderCaption) { Tag = column };
                listBox.Items.Add(item);
                item.Checked = true;
            }

            // Subscribed after the loop, so setting Checked on the initial items does not change
            // any column's visibility.
            listBox.ItemCheck += (a, b) =>{

                var col = (NTreeListColumn) b.Item.Tag;

                col.Visibility = b.Item.Checked ? Visibility.Visible : Visibility.Collapse;

            };

            listBox.Dock = WinLayout.DockStyle.None;
            listBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            // Width leaves 5 pixels on each side; height comes from GetItemHeight for the column
            // count plus one.
            listBox.Size = new Size(ClientSize.Width -10, listBox.GetItemHeight(0, list.Columns.Count() + 1));
            // Places the list below the buttons panel and ribbon areas plus the default margin,
            // all taken from AlroniaStyleHelper.
            listBox.Location = new Point(5, AlroniaStyleHelper.AlroniaButtonsPanelHeight + AlroniaStyleHelper.AlroniaRibbonCBHeight + AlroniaStyleHelper.AlroniaDefaultMargin);

            Controls.Add(listBox);
        
        }
    }

    public class AlroniaTreeList : NTreeList
    {

        #region Properties

        private AlroniaTreeListColumnsContextMenu _alroniaTreeListColumnsContextMenu;
        private bool _defaultColumnHeaderContextMenu;
        
        #endregion

        #region [Public] Properties

        [DefaultValue(true)]
        [Description("Determines whether the treelist will use custom context menu.")]
        public bool DefaultColumnHeaderContextMenu{

            get { return _defaultColumnHeaderContextMenu; }
            set { _defaultColumnHeaderContextMenu = value; }

        }

        #endregion

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal; nulling the field makes a second call skip the menu.
            if (disposing && _alroniaTreeListColumnsContextMenu != null)
            {
                _alroniaTreeListColumnsContextMenu.Dispose();
                _alroniaTreeListColumnsContextMenu = null;
            }
            base.Dispose(disposing);
        }
    }
}
