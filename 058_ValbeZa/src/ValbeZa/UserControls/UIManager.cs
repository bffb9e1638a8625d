using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.UserControls
{
    /// <summary>
    /// The main window's menus as the plug-ins reach them: the Market Data menu, whose entries open views in
    /// the main window's documents. The menu joins the main window when the GUI starts.
    /// </summary>
    public static class UIManager
    {
        public static readonly MarketDataTab MarketDataTab = new MarketDataTab();

        /// <summary>
        /// Every entry of the plug-ins' menus, sub-entries included.
        /// </summary>
        public static IEnumerable<ToolbarItem> MainMenu
        {
            get { return Flatten(MarketDataTab.UserControlsView); }
        }

        private static IEnumerable<ToolbarItem> Flatten(IEnumerable<ToolbarItem> items)
        {
            return items.SelectMany(i => new[] { i }.Concat(Flatten(i.Items)));
        }
    }

    /// <summary>
    /// The Market Data menu of the main window and the documents its views open in.
    /// </summary>
    public sealed class MarketDataTab
    {
        public List<ToolbarItem> UserControlsView { get; } = new List<ToolbarItem>();

        public MarketDataTab()
        {
            RequestAttach();
        }

        /// <summary>
        /// Shows the view in a document of the main window.
        /// </summary>
        public void Show(IControl control)
        {
            (Core.Instance.GuiManager.MainWindow as IHostManager)?.AddControl(control, "Calendars", "Calendars");
        }

        /// <summary>
        /// The main window's menu takes the entries when the GUI starts, once every plug-in has added its own.
        /// </summary>
        private void RequestAttach()
        {
            var gui = Core.Instance?.GuiManager;
            if (gui != null)
                gui.GuiLoading += (s, e) => Attach();
        }

        /// <summary>
        /// Puts the Market Data menu, with the entries added so far, into the main window's menu bar.
        /// </summary>
        private void Attach()
        {
            var menu = Core.Instance?.GuiManager?.MainWindow?.MainMenuStrip;
            if (menu == null || UserControlsView.Count == 0)
                return;
            var marketData = new ToolStripMenuItem("&Market Data") { Name = "MarketData" };
            foreach (var item in UserControlsView)
                marketData.DropDownItems.Add(item.CreateMenuItem());
            menu.Items.Add(marketData);
        }
    }
}
