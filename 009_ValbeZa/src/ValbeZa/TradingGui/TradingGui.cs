namespace ValbeZa.TradingGui
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using ValbeZa.TradingGui.Properties;

    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Features;

    /// <summary>
    /// Plugin entry point that provides the trading manager views and the order pop-ups through
    /// ITradingGui. Each workspace state class reports this plugin's Id as its owner.
    /// </summary>
    public class TradingGui : PluginBaseImpl, ITradingGui, IPlugin
    {
        /// <summary>
        /// Fixed identity of the plugin, returned by Id and by every workspace state's PluginId.
        /// Changing it separates saved states from this plugin.
        /// </summary>
        internal static readonly Guid PluginGuid = new Guid("362AB93A-2582-443e-95A6-0C57FADB838A");

        /// <summary>
        /// Holds the most recently constructed instance; Current exposes it and is null until the
        /// constructor has run.
        /// </summary>
        private static TradingGui _current;

        /// <summary>
        /// The panels opened through Restore, kept with the workspace until they close.
        /// </summary>
        private readonly List<IWorkspaceItem> _panels = new List<IWorkspaceItem>();

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static TradingGui Current { get { return _current; } }

        /// <summary>
        /// Colour of profits in the trading grids: the preferences' profit colour.
        /// </summary>
        public static System.Drawing.Color PositiveColor
        {
            get { return _current?.Core?.PreferenceManager?.PLProfitBarColor ?? System.Drawing.Color.Green; }
        }

        /// <summary>
        /// Colour of losses and costs in the trading grids: the preferences' loss colour.
        /// </summary>
        public static System.Drawing.Color NegativeColor
        {
            get { return _current?.Core?.PreferenceManager?.PLLossBarColor ?? ValbeZa.Helper.DefaultColors.Red; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TradingGui"/> class.
        /// </summary>
        public TradingGui()
        {
            // Each new instance replaces the shared instance, so Current always refers to the last
            // one created.
            _current = this;
        }

        #region Plugin properties
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public override Guid Id { get { return PluginGuid; } }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name { get { return "TradingGUI"; } }
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description { get { return "Trading GUI"; } }

        /// <summary>
        /// Declares the core feature this plugin depends on, identified by the name "TradingGui".
        /// </summary>
        public override IFeature[] GetRequiredFeatures()
        {
            // A new array is built on every call, so callers may keep or change the result without
            // affecting later calls.
            return new IFeature[]{new CoreFeature("TradingGui")};
        }
        #endregion

        #region Plugin lifecycle
        /// <summary>
        /// Registers the trading features, each offered by the licence's edition, with the feature manager.
        /// </summary>
        public override void Init(ICore core)
        {
            base.Init(core);
            foreach (var feature in new FeatureBase[] { new OrdersFeature(core), new TradesFeature(core), new TradeStatesFeature(core), new ExecutionsFeature(core), new AccountsFeature(core),
                                                        new OrdersLogFeature(core), new FlattenFeature(core), new DynamicOrdersFeature(core), new TradeVisualizationFeature(core) })
                core.FeatureManager?.RegisterFeature(feature);
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        public override void Load()
        {
            // The workspace reads the states of this plug-in and its panels back by their types.
            foreach (var type in new[] { typeof(TradingGuiPluginWorkspaceItemState), typeof(OrderManagerWorkspaceItemState), typeof(PositionManagerWorkspaceItemState),
                                         typeof(TradesManagerWorkspaceItemState), typeof(TradeStatesWorkspaceItemState), typeof(ExecutionManagerWorkspaceItemState),
                                         typeof(AccountsWorkspaceItemState), typeof(OrdersLogWorkspaceItemState) })
                BaseWorkspaceItemState.RegisterType(type);
            if (Core?.GuiManager != null)
                Core.GuiManager.GuiClosing += OnGuiClosing;
        }

        /// <summary>
        /// Called when [unload].
        /// </summary>
        public override void Unload()
        {
            if (Core?.GuiManager != null)
                Core.GuiManager.GuiClosing -= OnGuiClosing;
        }

        /// <summary>
        /// Gets the order manager copy.
        /// </summary>
        /// <param name="ordersFilter">The orders filter.</param>
        /// <returns>IOrderManager.</returns>
        public IOrderManager GetOrderManagerCopy(Func<ITradingOrder, bool> ordersFilter = null)
        {
            return new CtlOrderManager(ordersFilter);
        }

        #endregion

        #region BareBoneMDIToolbarForm event handling

        /// <summary>
        /// Called when [GUI closing].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ValbeZa.Plugins.ClosingEventArgs"/> instance containing the event data.</param>
        public void OnGuiClosing(object sender, ValbeZa.Plugins.ClosingEventArgs args)
        {
            var tradingManager = Core?.TradingManager;
            if (args.Cancel || tradingManager == null || !tradingManager.CheckOrdersOnClose || !tradingManager.ActiveOpenedOrders.Any())
                return;
            args.Cancel = MessageBox.Show(Core.GuiManager.MainWindow, Resources.TradingGui_OpenOrdersOnClose, Name,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes;
        }

        /// <summary>
        /// Saves the state of the plugin workspace.
        /// </summary>
        /// <param name="guiStates">The gui states.</param>
        /// <returns>BaseWorkspaceItemState.</returns>
        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            return new TradingGuiPluginWorkspaceItemState
            {
                Panels = _panels.Where(panel => (panel as Control)?.FindForm() != null).Select(panel => panel.Save(guiStates)).Where(state => state != null).ToList()
            };
        }

        /// <summary>
        /// Restores the state of the plugin.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="states">The states.</param>
        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            foreach (var panel in (state as TradingGuiPluginWorkspaceItemState)?.Panels ?? new List<WorkspaceItemState>())
            {
                try
                {
                    Restore(panel, states);
                }
                catch (InvalidOperationException exception)
                {
                    // The edition no longer offers the panel.
                    Core?.Log?.InfoException(Name, exception);
                }
            }
        }

        /// <summary>
        /// Restores the specified state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="states">The states.</param>
        /// <returns>IWorkspaceItem.</returns>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            IWorkspaceItem item;
            if (state is OrderManagerWorkspaceItemState)
                item = new CtlOrderManager((OrderManagerWorkspaceItemState)state);
            else if (state is PositionManagerWorkspaceItemState)
                item = new CtlPositionsTrades((PositionManagerWorkspaceItemState)state);
            else if (state is TradesManagerWorkspaceItemState)
                item = new CtlTrades((TradesManagerWorkspaceItemState)state);
            else if (state is TradeStatesWorkspaceItemState)
                item = new CtlTradeStates((TradeStatesWorkspaceItemState)state);
            else if (state is ExecutionManagerWorkspaceItemState)
                item = new CtlExecutions((ExecutionManagerWorkspaceItemState)state);
            else if (state is AccountsWorkspaceItemState)
                item = new CtlAccounts((AccountsWorkspaceItemState)state);
            else if (state is OrdersLogWorkspaceItemState)
                item = new CtlOrdersLog((OrdersLogWorkspaceItemState)state);
            else
                return null;

            var caption = (item as ICaptionProvider)?.DefaultCaption ?? item.Name;
            Core?.GuiManager?.HostManager?.AddControl(item, caption, caption);
            _panels.Add(item);
            return item;
        }

        #endregion

        #region ITradingGui

        /// <summary>
        /// Shows the replace order dialog.
        /// </summary>
        /// <param name="order">The order.</param>
        public void ShowReplaceOrderDialog(ITradingOrder order)
        {
            var dialog = new ValbeZa.ChartManager.CtlTradingReplaceOrder(Core, order);
            var title = Resources.CtlOrderManager_msg4 + " " + order.Instrument?.Symbol;
            using (var window = Core.GuiManager.CreateWindow(dialog, title, new CreateWindowSettings { WindowTitle = title }))
                window?.ShowModal();
        }

        /// <summary>
        /// Tradings the control closed.
        /// </summary>
        /// <param name="control">The control.</param>
        public void TradingControlClosed(AlroniaBaseUserControl control)
        {
            _panels.Remove(control as IWorkspaceItem);
        }

        /// <summary>
        /// Shows the popup executions_ ITrading order.
        /// </summary>
        /// <param name="order">The order.</param>
        public void ShowPopupExecutions(ITradingOrder order)
        {
            ShowPopup(new CtlExecutions(order));
        }

        /// <summary>
        /// Shows the popup executions_ ITrading trade.
        /// </summary>
        /// <param name="trade">The trade.</param>
        public void ShowPopupExecutions(ITradingTrade trade)
        {
            ShowPopup(new CtlExecutions(trade));
        }

        /// <summary>
        /// Shows the popup executions_ ITrading trade state.
        /// </summary>
        /// <param name="tradeState">State of the trade.</param>
        public void ShowPopupExecutions(ITradingTradeState tradeState)
        {
            ShowPopup(new CtlExecutions(tradeState));
        }

        /// <summary>
        /// Shows the popup trade states.
        /// </summary>
        /// <param name="trade">The trade.</param>
        public void ShowPopupTradeStates(ITradingTrade trade)
        {
            ShowPopup(new CtlTradeStates(trade));
        }

        /// <summary>
        /// Shows the panel in a window of its own.
        /// </summary>
        private void ShowPopup(AlroniaBaseUserControl control)
        {
            var caption = (control as ICaptionProvider)?.DefaultCaption ?? control.Name;
            Core.GuiManager.CreateWindow(control, caption, new CreateWindowSettings())?.Show();
        }

        #endregion
    }
}
