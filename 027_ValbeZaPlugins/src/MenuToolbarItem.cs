using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A toolbar item shown as a main-menu entry.
    /// </summary>
    public sealed class MenuToolbarItem : IToolbarItem
    {
        public MenuToolbarItem(string name)
        {
            MenuItem = new ToolStripMenuItem(name) { Name = name };
            MenuItem.DropDownOpening += (s, e) => Popup?.Invoke(this, e);
            MenuItem.MouseEnter += (s, e) => Select?.Invoke(this, e);
            MenuItem.MouseLeave += (s, e) => Deselect?.Invoke(this, e);
            MenuItem.Click += (s, e) => Click?.Invoke(this, new Nevron.UI.WinForm.Controls.CommandEventArgs(null));
        }

        public ToolStripMenuItem MenuItem { get; }

        public int Id { get { return MenuItem.GetHashCode(); } }
        public int Position { get; set; }
        public string Name { get { return MenuItem.Text; } set { MenuItem.Text = value; } }
        public Command Command { get; set; }
        public bool IsVisible { get { return MenuItem.Available; } set { MenuItem.Available = value; } }
        public bool Checked { get { return MenuItem.Checked; } set { MenuItem.Checked = value; } }
        public bool Enabled { get { return MenuItem.Enabled; } set { MenuItem.Enabled = value; } }
        public bool IsSeparator { get; set; }
        public ImageList ImageList { get; set; }
        public int ImageIndex { get; set; }
        public Image Image { get { return MenuItem.Image; } set { MenuItem.Image = value; } }
        public string Tooltip { get { return MenuItem.ToolTipText; } set { MenuItem.ToolTipText = value; } }
        public bool AlwaysDropDown { get; set; }
        public Font Font { get { return MenuItem.Font; } set { MenuItem.Font = value; } }
        public ToolbarItemStyle ItemStyle { get; set; }
        public IEnumerable<IToolbarItem> SubItems { get { return Enumerable.Empty<IToolbarItem>(); } }

        public event EventHandler Popup;
        public event EventHandler Select;
        public event EventHandler Deselect;
        public event Nevron.UI.WinForm.Controls.CommandEventHandler Click;
    }
}
