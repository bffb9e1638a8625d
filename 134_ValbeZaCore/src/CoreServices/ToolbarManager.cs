using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// The main window's toolbar: items stand on its menu strip, sub-items in their parent's drop-down. Items added
    /// before the main window is built are placed when the GUI starts loading.
    /// </summary>
    internal sealed class ToolbarManager : IToolbarManager
    {
        private readonly ICore _core;

        public ToolbarManager(ICore core)
        {
            _core = core;
        }

        public IToolbarItem CreateToolbarItem(IToolbarItem parent, int position, string name, ValbeZa.Plugins.Command command = null, bool isSeparator = false)
        {
            var item = new ToolbarItem { Name = name, Position = position, Command = command, IsSeparator = isSeparator, Enabled = !isSeparator };
            Place(parent as ToolbarItem, item);
            return item;
        }

        public IToolbarItem AddManagedDropDownItem(IToolbarItem parent, string name, string tooltip, System.Drawing.Image image, ValbeZa.Plugins.Command command, IToolbarItem[] subItems, bool isVisible)
        {
            var item = new ToolbarItem { Name = name, Tooltip = tooltip, Image = image, Command = command, IsVisible = isVisible };
            foreach (var subItem in (subItems ?? new IToolbarItem[0]).OfType<ToolStripItem>())
                item.DropDownItems.Add(subItem);
            Place(parent as ToolbarItem, item);
            return item;
        }

        public IToolbarItem GetToolbarItemById(int id)
        {
            return AllItems().FirstOrDefault(i => i.Id == id);
        }

        public void DeleteToolbarItem(int id)
        {
            var item = GetToolbarItemById(id) as ToolbarItem;
            item?.Owner?.Items.Remove(item);
        }

        public void DeleteAllSubItems(IToolbarItem toolItem)
        {
            DeleteAllSubItems(toolItem, new IToolbarItem[0]);
        }

        public void DeleteAllSubItems(IToolbarItem toolItem, IToolbarItem[] exceptList)
        {
            var item = toolItem as ToolbarItem;
            if (item == null)
                return;
            foreach (var subItem in item.DropDownItems.OfType<ToolbarItem>().Where(i => !exceptList.Contains(i)).ToList())
                item.DropDownItems.Remove(subItem);
        }

        private MenuStrip Strip
        {
            get { return _core.GuiManager?.MainWindow?.MainMenuStrip; }
        }

        private System.Collections.Generic.IEnumerable<IToolbarItem> AllItems()
        {
            var top = Strip?.Items.OfType<ToolbarItem>().ToList() ?? new System.Collections.Generic.List<ToolbarItem>();
            return top.Concat(top.SelectMany(i => i.SubItems));
        }

        private void Place(ToolbarItem parent, ToolbarItem item)
        {
            if (parent != null)
            {
                parent.DropDownItems.Add(item);
                return;
            }
            if (Strip != null)
                Strip.Items.Add(item);
            else if (_core.GuiManager != null)
                _core.GuiManager.GuiLoading += (s, e) => Strip?.Items.Add(item);
        }
    }
}
