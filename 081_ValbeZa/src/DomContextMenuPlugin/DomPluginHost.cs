using System.Drawing;
using ValbeZa.Controls.Handlers;
using ValbeZa.DOM;
using ValbeZa.Plugins;
using DomCommandMenu;
using Nevron.UI.WinForm.Controls;
using TimeSalesPlugin;
using TradingPadControls;

namespace DomContextMenuPlugin
{
    /// <summary>
    /// Hosts the ladder's trade context menus. It keeps the menu control, two template menu
    /// handlers, the trading pad and the order control.
    /// </summary>
    internal sealed class DomPluginHost : IInitable
    {
        private readonly DomContextMenuControl _panelButtons;
        private readonly TemplatesNevronContextMenuHandler _templateContextMenuHandler;
        private readonly TemplatesNevronContextMenuHandler _contextMenuHandler;
        private DomTradingPad _tradingPad;
        private TimeSalesControl _order;

        /// <summary>
        /// Built from the DOM manager. Init is the separate initialization step required by
        /// IInitable.
        /// </summary>
        public DomPluginHost(DOMManager domManager)
        {
        }

        public void Init()
        {
        }

        public void SetContext(DomTradingPad tradingPad)
        {
        }

        public void SetOrder(TimeSalesControl order)
        {
        }

        public void SetMenuLocation(Point location)
        {
        }

        public void ShowMenuAt(Point location)
        {
        }

        public void SetTradingEnabled(bool enabled)
        {
        }

        public void SetCancelEnabled(bool enabled)
        {
        }

        public void SetModifyEnabled(bool enabled)
        {
        }

        public void SetCloseEnabled(bool enabled)
        {
        }

        public void SetFlattenEnabled(bool enabled)
        {
        }

        public void SetStatusText(string text)
        {
        }

        /// <summary>
        /// Handlers for the menu commands follow, each with the CommandEventArgs signature.
        /// </summary>
        private void OnBuyCommand(object sender, CommandEventArgs e)
        {
        }

        private void OnSellCommand(object sender, CommandEventArgs e)
        {
        }

        private void OnCancelAllCommand(object sender, CommandEventArgs e)
        {
        }

        private void OnModifyCommand(object sender, CommandEventArgs e)
        {
        }

        private void OnCloseCommand(object sender, CommandEventArgs e)
        {
        }

        /// <summary>
        /// Handlers for trading pad and order events receive the price or order as a string
        /// payload.
        /// </summary>
        private void OnTradingPadPriceSelected(object sender, EventArgs<string> e)
        {
        }

        private void OnTradingPadMoveToPrice(object sender, EventArgs<string> e)
        {
        }

        private void OnTradingPadEditOrder(object sender, EventArgs<string> e)
        {
        }

        private void OnFlattenCommand(object sender, CommandEventArgs e)
        {
        }

        public void SetAccountName(string accountName)
        {
        }

        private void OnRefreshCommand(object sender, CommandEventArgs e)
        {
        }

        private void OnOrderPriceSelected(object sender, EventArgs<string> e)
        {
        }

        private void OnOrderMoveToPrice(object sender, EventArgs<string> e)
        {
        }

        private void OnOrderEditRequest(object sender, EventArgs<string> e)
        {
        }
    }
}
