using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// An item of the main window's toolbar (its menu strip): a command whose sub-items drop down from it.
    /// </summary>
    internal sealed class ToolbarItem : CommandBase, IToolbarItem
    {
        private static int _lastId;

        public ToolbarItem()
        {
            Id = ++_lastId;
        }

        public event EventHandler Popup
        {
            add { DropDownOpening += value; }
            remove { DropDownOpening -= value; }
        }

        public event EventHandler Select
        {
            add { MouseEnter += value; }
            remove { MouseEnter -= value; }
        }

        public event EventHandler Deselect
        {
            add { MouseLeave += value; }
            remove { MouseLeave -= value; }
        }

        public int Id { get; }

        public int Position { get; set; }

        public new string Name
        {
            get { return Text; }
            set { Text = value; }
        }

        public new ValbeZa.Plugins.Command Command { get; set; }

        public bool IsVisible
        {
            get { return Available; }
            set { Available = value; }
        }

        public bool IsSeparator { get; set; }

        public ImageList ImageList { get; set; }

        public new int ImageIndex { get; set; }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        public bool AlwaysDropDown { get; set; }

        public ToolbarItemStyle ItemStyle { get; set; }

        public IEnumerable<IToolbarItem> SubItems
        {
            get { return DropDownItems.OfType<IToolbarItem>().ToList(); }
        }
    }
}
