using System;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// One top menu of the main window, found by its name and added when missing; its SystemTools
    /// group holds the plug-ins' tool entries.
    /// </summary>
    public sealed class MainMenuToolBarMenu
    {
        private readonly ICore _core;
        private readonly string _name;

        public MainMenuToolBarMenu(ICore core, string name)
        {
            _core = core;
            _name = name;
        }

        public MainMenuToolBarMenu SystemTools
        {
            get { return this; }
        }

        /// <summary>
        /// Adds an entry that calls click; before the main window is built it is added when the GUI
        /// starts loading.
        /// </summary>
        public IToolbarItem Add(string name, Action<IToolbarItem> click)
        {
            var item = new MenuToolbarItem(name);
            item.MenuItem.Click += (s, e) => click(item);
            Action add = () =>
            {
                var mainMenu = _core.GuiManager.MainWindow.MainMenuStrip;
                var top = mainMenu.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Name == _name);
                if (top == null)
                    mainMenu.Items.Add(top = new ToolStripMenuItem("&" + _name) { Name = _name });
                top.DropDownItems.Add(item.MenuItem);
            };
            if (_core.GuiManager?.MainWindow?.MainMenuStrip != null)
                add();
            else if (_core.GuiManager != null)
                _core.GuiManager.GuiLoading += (s, e) => add();
            return item;
        }
    }
}
