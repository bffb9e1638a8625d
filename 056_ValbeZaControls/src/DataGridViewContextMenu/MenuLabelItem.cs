using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.Controls.DataGridViewContextMenu
{
    /// <summary>
    /// An item of the grid columns menu: a command with a submenu of its own; an item that ends a group has a line
    /// drawn under it (the menu's item positions stay as they are).
    /// </summary>
    public class MenuLabelItem : NCommand
    {
        public MenuLabelItem(string text)
            : base(text)
        {
            SubMenu = new MenuSubMenu(this);
        }

        public MenuSubMenu SubMenu { get; private set; }

        public bool EndGroup { get; set; }
    }

    /// <summary>A group heading of the grid columns menu; it can't be clicked unless <c>enabled</c>.</summary>
    public class _MenuLabelItem : MenuLabelItem
    {
        public _MenuLabelItem(string text, bool enabled)
            : base(text)
        {
            Enabled = enabled;
            Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
        }
    }

    /// <summary>An item of a columns submenu, standing for a column (its Tag); checkable items toggle on click.</summary>
    public class MenuIconItem : ToolStripMenuItem
    {
        public MenuIconItem(string text, bool checkable)
            : base(text)
        {
            CheckOnClick = checkable;
        }
    }

    /// <summary>The submenu of a columns menu item: its items, and the one clicked last.</summary>
    public class MenuSubMenu
    {
        private readonly ToolStripMenuItem _owner;

        public MenuSubMenu(ToolStripMenuItem owner)
        {
            _owner = owner;
            owner.DropDownItemClicked += (sender, e) => SelectedItem = e.ClickedItem as MenuIconItem;
        }

        public ToolStripItemCollection Items
        {
            get { return _owner.DropDownItems; }
        }

        public MenuIconItem SelectedItem { get; private set; }

        /// <summary>Empties the submenu.</summary>
        public void Reset()
        {
            _owner.DropDownItems.Clear();
            SelectedItem = null;
        }
    }

    public static class ColumnsMenuExtensions
    {
        extension(ToolStripItem item)
        {
            /// <summary>The submenu of a columns menu item; other items have none.</summary>
            public MenuSubMenu SubMenu => (item as MenuLabelItem)?.SubMenu;

            public bool EndGroup
            {
                get { return (item as MenuLabelItem)?.EndGroup ?? false; }
                set
                {
                    var label = item as MenuLabelItem;
                    if (label != null)
                        label.EndGroup = value;
                }
            }
        }

        /// <summary>A label's text: labels carry no translations here, so the default text.</summary>
        public static string TranslateLabel(this ILanguageManager languageManager, string key, string defaultText)
        {
            return defaultText;
        }

        public static DataGridViewTriState ToTriState(this bool value)
        {
            return value ? DataGridViewTriState.True : DataGridViewTriState.False;
        }
    }
}
