/*
 * Connects the DOM trading menus to one trading pad and to the core trading manager. The
 * constructor builds the menu control and two template handlers. Init wires each command's click
 * and starts with trading disabled, and SetContext then attaches the menus, the price-selection
 * events and the pad's time-and-sales control. A selected price arrives as text and is parsed into
 * _selectedPrice; the commands are enabled only when it parses and an account resolves. Buy, Sell
 * and Modify act at that price, while Cancel All, Close and Flatten act on the pad's instrument
 * through that account.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls.Handlers;
using ValbeZa.DOM;
using ValbeZa.Plugins;
using DomCommandMenu;
using DomSettingsDialog;
using Nevron.UI.WinForm.Controls;

namespace DomContextMenuPlugin
{
    internal sealed class DomPluginHost : IInitable
    {
        private readonly DomContextMenuControl _panelButtons;
        private readonly TemplatesNevronContextMenuHandler _templateContextMenuHandler;
        private readonly TemplatesNevronContextMenuHandler _contextMenuHandler;
        private DomTradingPad _tradingPad;
        private TimeSalesControl _order;
        private readonly DOMManager _domManager;
        /// <summary>
        /// Stays null until a price selection parses, and is reset to null by one that fails; Buy,
        /// Sell and Modify do nothing while it is null.
        /// </summary>
        private double? _selectedPrice;
        /// <summary>
        /// Optional; when null or empty, Account falls back to the instrument's own account.
        /// </summary>
        private string _accountName;
        private Point _menuLocation;

        public DomPluginHost(DOMManager domManager)
        {
            _domManager = domManager;
            _panelButtons = new DomContextMenuControl();
            // The "DOM" handler gets the header menu's first command and the "TimeSales" handler
            // the row menu's first; FirstOrDefault gives null for an empty menu.
            _templateContextMenuHandler = new TemplatesNevronContextMenuHandler(domManager.Core, "DOM", _panelButtons.HeaderMenu.Commands.FirstOrDefault());
            _contextMenuHandler = new TemplatesNevronContextMenuHandler(domManager.Core, "TimeSales", _panelButtons.RowMenu.Commands.FirstOrDefault());
        }

        /// <summary>
        /// Call once, after construction; each extra call subscribes every click handler again, so
        /// one click would then act twice. SetTradingEnabled(false) also disables Modify, while
        /// Cancel, Close and Flatten are set only on the first price selection.
        /// </summary>
        public void Init()
        {
            _templateContextMenuHandler.Init();
            _contextMenuHandler.Init();
            _panelButtons.BuyCommand.Click += OnBuyCommand;
            _panelButtons.SellCommand.Click += OnSellCommand;
            _panelButtons.CancelAllCommand.Click += OnCancelAllCommand;
            _panelButtons.ModifyCommand.Click += OnModifyCommand;
            _panelButtons.CloseCommand.Click += OnCloseCommand;
            _panelButtons.FlattenCommand.Click += OnFlattenCommand;
            _panelButtons.RefreshCommand.Click += OnRefreshCommand;
            _panelButtons.SettingsCommand.Click += OnSettingsCommand;
            SetTradingEnabled(false);
        }

        /// <summary>
        /// The pad must not be null. Subscriptions are never removed, so switching to another pad
        /// leaves the old pad's handlers attached.
        /// </summary>
        public void SetContext(DomTradingPad tradingPad)
        {
            _tradingPad = tradingPad;
            _tradingPad.Ladder.ContextMenuStrip = _panelButtons.RowMenu;
            _tradingPad.PriceSelected += OnTradingPadPriceSelected;
            // The header's right click gives the header menu (Settings), a row's the row menu.
            _tradingPad.Ladder.MouseMove += (s, e) =>
                _tradingPad.Ladder.ContextMenuStrip = _tradingPad.Ladder.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader
                    ? _panelButtons.HeaderMenu : _panelButtons.RowMenu;
            SetOrder(_tradingPad.TimeSales);
        }

        public void SetOrder(TimeSalesControl order)
        {
            _order = order;
            _order.PriceSelected += OnOrderPriceSelected;
        }

        public void SetMenuLocation(Point location)
        {
            _menuLocation = location;
        }

        /// <summary>
        /// Requires SetContext first, because the menu is shown relative to the pad's ladder.
        /// </summary>
        public void ShowMenuAt(Point location)
        {
            SetMenuLocation(location);
            _panelButtons.RowMenu.Show(_tradingPad.Ladder, location);
        }

        public void SetTradingEnabled(bool enabled)
        {
            _panelButtons.BuyCommand.Enabled = enabled;
            _panelButtons.SellCommand.Enabled = enabled;
            SetModifyEnabled(enabled);
        }

        public void SetCancelEnabled(bool enabled)
        {
            _panelButtons.CancelAllCommand.Enabled = enabled;
        }

        public void SetModifyEnabled(bool enabled)
        {
            _panelButtons.ModifyCommand.Enabled = enabled;
        }

        public void SetCloseEnabled(bool enabled)
        {
            _panelButtons.CloseCommand.Enabled = enabled;
        }

        public void SetFlattenEnabled(bool enabled)
        {
            _panelButtons.FlattenCommand.Enabled = enabled;
        }

        public void SetStatusText(string text)
        {
            _panelButtons.RowMenu.Text = text;
        }

        /// <summary>
        /// Places a limit order at the selected price; Sell below works the same way with the
        /// opposite direction.
        /// </summary>
        private void OnBuyCommand(object sender, CommandEventArgs e)
        {
            if (_selectedPrice.HasValue)
                _tradingPad.PlaceLimitOrder(OrderDirection.Buy, _selectedPrice.Value);
        }

        private void OnSellCommand(object sender, CommandEventArgs e)
        {
            if (_selectedPrice.HasValue)
                _tradingPad.PlaceLimitOrder(OrderDirection.Sell, _selectedPrice.Value);
        }

        /// <summary>
        /// Needs only a resolved account, not a selected price.
        /// </summary>
        private void OnCancelAllCommand(object sender, CommandEventArgs e)
        {
            var account = Account;
            if (account != null)
                TradingManager.CancelAllOrders(account, _tradingPad.Instrument);
        }

        /// <summary>
        /// Moves the instrument's last working order to the selected price.
        /// </summary>
        private void OnModifyCommand(object sender, CommandEventArgs e)
        {
            // Takes the last of the instrument's opened orders and copies it into a new
            // Order4Place. A stop order has its StopPrice moved and any other order its Price: a
            // stop at 101.5 with 100.25 selected gets StopPrice 100.25.
            var account = Account;
            if (account == null || !_selectedPrice.HasValue)
                return;
            var working = TradingManager.GetOpenedOrders(account, _tradingPad.Instrument).LastOrDefault();
            if (working == null)
                return;
            var order = new Order4Place(working);
            if (order.Type == OrderType.Stop)
                order.StopPrice = _selectedPrice.Value;
            else
                order.Price = _selectedPrice.Value;
            TradingManager.ReplaceOrder(order, true);
        }

        /// <summary>
        /// Closes the instrument's open position with a market order of its size.
        /// </summary>
        private void OnCloseCommand(object sender, CommandEventArgs e)
        {
            var account = Account;
            // The closing order takes the opposite side and the absolute size: a Long of 3 gives a
            // Sell of 3, and a Short with Quantity -5 gives a Buy of 5.
            var position = account == null ? null : TradingManager.GetOpenedPosition(account, _tradingPad.Instrument);
            if (position == null || position.Quantity == 0 || position.Type == PositionType.Flat)
                return;
            TradingManager.SubmitOrder(new Order4Place
            {
                Instrument = _tradingPad.Instrument,
                OrderDirection = position.Type == PositionType.Long ? OrderDirection.Sell : OrderDirection.Buy,
                Quantity = Math.Abs(position.Quantity),
                Type = OrderType.Market,
                Mode = OrderMode.Direct,
                Tif = TimeInForce.Day
            }, true);
        }

        /// <summary>
        /// "101.25" parses and enables every command if an account resolves. "1,5" fails, because
        /// NumberStyles.Float allows no thousands separator, and that disables them all. The raw
        /// text becomes the status text either way.
        /// </summary>
        private void OnTradingPadPriceSelected(object sender, EventArgs<string> e)
        {
            _selectedPrice = ParsePrice(e.Value);
            var tradable = _selectedPrice.HasValue && Account != null;
            SetTradingEnabled(tradable);
            SetCancelEnabled(tradable);
            SetCloseEnabled(tradable);
            SetFlattenEnabled(tradable);
            SetStatusText(e.Value);
        }

        private void OnTradingPadMoveToPrice(object sender, EventArgs<string> e)
        {
            var price = ParsePrice(e.Value);
            if (price.HasValue)
                _tradingPad.ScrollToPrice(price.Value);
        }

        /// <summary>
        /// A text that fails to parse clears _selectedPrice, and Modify then returns early. Modify
        /// ignores its arguments, so passing null args is harmless.
        /// </summary>
        private void OnTradingPadEditOrder(object sender, EventArgs<string> e)
        {
            _selectedPrice = ParsePrice(e.Value);
            OnModifyCommand(sender, null);
        }

        /// <summary>
        /// Cancels the instrument's working orders and closes its position.
        /// </summary>
        private void OnFlattenCommand(object sender, CommandEventArgs e)
        {
            // Cancels first and then closes; each step resolves the account again on its own.
            OnCancelAllCommand(sender, e);
            OnCloseCommand(sender, e);
        }

        public void SetAccountName(string accountName)
        {
            _accountName = accountName;
        }

        private void OnRefreshCommand(object sender, CommandEventArgs e)
        {
            _tradingPad.RefreshShared();
        }

        /// <summary>
        /// A price picked in time-and-sales both selects it for trading and scrolls the ladder to
        /// it.
        /// </summary>
        private void OnOrderPriceSelected(object sender, EventArgs<string> e)
        {
            OnTradingPadPriceSelected(sender, e);
            OnTradingPadMoveToPrice(sender, e);
        }

        private void OnOrderMoveToPrice(object sender, EventArgs<string> e)
        {
            OnTradingPadMoveToPrice(sender, e);
        }

        private void OnOrderEditRequest(object sender, EventArgs<string> e)
        {
            OnTradingPadEditOrder(sender, e);
        }

        /// <summary>
        /// The header menu's Settings opens the DOM settings dialog; saved settings go to the ladder.
        /// </summary>
        private void OnSettingsCommand(object sender, CommandEventArgs e)
        {
            // The using block disposes the dialog once the modal pane returns.
            using (var dialog = new DomSettingsControl(_tradingPad))
                _domManager.Core.GuiManager.ShowModalContentPane(dialog, true);
        }

        private ITradingManager TradingManager
        {
            get { return _domManager.Core.TradingManager; }
        }

        /// <summary>The account named for the pad, else the instrument's own.</summary>
        private IAccount Account
        {
            get
            {
                // Gives null when there is no pad, no instrument or no trading manager, which
                // keeps every command a no-op.
                if (_tradingPad?.Instrument == null || TradingManager == null)
                    return null;
                // The named account wins when the lookup finds it; a null result falls through to
                // the instrument's account.
                return (string.IsNullOrEmpty(_accountName) ? null : TradingManager.GetAccount(_accountName))
                    ?? TradingManager.GetAccount(_tradingPad.Instrument);
            }
        }

        /// <summary>
        /// Uses the invariant culture so that "." is always the decimal point whatever the user's
        /// locale; it returns null rather than throwing.
        /// </summary>
        private static double? ParsePrice(string text)
        {
            double price;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out price))
                return price;
            return null;
        }
    }
}
