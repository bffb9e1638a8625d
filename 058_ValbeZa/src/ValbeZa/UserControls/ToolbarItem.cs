using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.UserControls
{
    /// <summary>
    /// An entry a plug-in adds to the main window's menus: a name, an image, the action it runs and its sub-entries.
    /// </summary>
    public class ToolbarItem
    {
        private readonly Action _action;
        private bool _isVisible = true;
        private ToolStripMenuItem _menuItem;

        public ToolbarItem(string name, Image image, Action action = null)
        {
            Name = name;
            Image = image;
            _action = action;
        }

        public string Name { get; private set; }

        public Image Image { get; private set; }

        public List<ToolbarItem> Items { get; } = new List<ToolbarItem>();

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                if (_menuItem != null)
                    _menuItem.Visible = value;
            }
        }

        public ToolbarItem Add(string name, Image image, Action action)
        {
            var item = new ToolbarItem(name, image, action);
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// The menu entry of this item and its sub-items, as the main window shows them.
        /// </summary>
        internal ToolStripMenuItem CreateMenuItem()
        {
            _menuItem = new ToolStripMenuItem(Name, Image) { Name = Name, Visible = _isVisible };
            if (_action != null)
                _menuItem.Click += (s, e) => _action();
            foreach (var item in Items)
                _menuItem.DropDownItems.Add(item.CreateMenuItem());
            return _menuItem;
        }
    }
}
