using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.GuiManager.Properties;
using ValbeZa.Plugins;
using ValbeZa.TradingGui;
using TradingGuiResources = ValbeZa.TradingGui.Properties.Resources;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The main window's trading menu: the trading GUI's panels and orders log, flattening the positions and adding an account.
    /// </summary>
    internal static class TradingMenu
    {
        public static ToolStripMenuItem Create(ICore core)
        {
            var trading = new ToolStripMenuItem("&Trading");
            var tradingGui = core.Plugins.OfType<TradingGui.TradingGui>().FirstOrDefault();
            if (tradingGui != null)
            {
                trading.DropDownItems.Add(Panel(core, tradingGui, TradingGuiResources.TradingGui_msg3, () => new OrderManagerWorkspaceItemState { IsDefaultCaption = true, ShowActiveOrders = false }));
                trading.DropDownItems.Add(Panel(core, tradingGui, TradingGuiResources.TradingGui_msg2, () => new PositionManagerWorkspaceItemState()));
                trading.DropDownItems.Add(Panel(core, tradingGui, TradingGuiResources.TradingGui_msg4, () => new TradesManagerWorkspaceItemState()));
                trading.DropDownItems.Add(Panel(core, tradingGui, TradingGuiResources.TradingGui_msg5, () => new TradeStatesWorkspaceItemState { IsDefaultCaption = true }));
                trading.DropDownItems.Add(Panel(core, tradingGui, TradingGuiResources.TradingGui_msg1, () => new ExecutionManagerWorkspaceItemState()));
                trading.DropDownItems.Add(Panel(core, tradingGui, TradingGuiResources.TradingGui_msg6, () => new AccountsWorkspaceItemState { IsDefaultCaption = true }));
                // The orders log is the OrdersLog feature's (Base and Mercury).
                var ordersLog = Item(core, Resources.Str_FrmMainHost_InitMainMenu_OrdersLog, () =>
                {
                    core.FeatureManager?.EnsureFeatureAvailable("OrdersLog");
                    tradingGui.Restore(new OrdersLogWorkspaceItemState { IsDefaultCaption = true }, new Dictionary<int, IWorkspaceItem>());
                });
                ordersLog.Name = MainMenuItems.OrdersLog.ToString();
                trading.DropDownItems.Add(ordersLog);
                trading.DropDownItems.Add(new ToolStripSeparator());
            }

            var tradingManager = core.TradingManager;
            trading.DropDownItems.Add(Item(core, Resources.FrmMainHost_Flatten, () => Flatten(core, () => tradingManager.FlatTrades(tradingManager.GetAccount((IInstrument)null)))));
            trading.DropDownItems.Add(Item(core, Resources.FrmMainHost_FlattenAll, () => Flatten(core, tradingManager.FlatAll)));
            trading.DropDownItems.Add(Item(core, Resources.FrmMainHost_FlattenLong, () => Flatten(core, () => Flatten(tradingManager, p => p.Quantity > 0))));
            trading.DropDownItems.Add(Item(core, Resources.FrmMainHost_FlattenShort, () => Flatten(core, () => Flatten(tradingManager, p => p.Quantity < 0))));
            var journal = core.Plugins.OfType<ValmeTor.TradingJournal.TradingJournalManager>().FirstOrDefault();
            if (journal != null)
                trading.DropDownItems.Add(Item(core, Resources.FrmMainHost_Trading_Journal, () => core.GuiManager.HostManager.AddControl(
                    (IControl)journal.Restore(new ValmeTor.TradingJournal.TradingJournalWorkspaceItemState { WorkspaceContext = core.ContextManager.ActiveWorkspace.WorkspaceContext }, null),
                    journal.Name, journal.Description)));
            if (core.HedgeEscortManager != null)
                trading.DropDownItems.Add(Item(core, Resources.FrmMainHost_HedgeEscort, core.HedgeEscortManager.ShowHedgeEscort));
            if (core.AccountManager != null)
            {
                trading.DropDownItems.Add(new ToolStripSeparator());
                trading.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_AddNewAccount, null, (s, e) => core.AccountManager.ShowConnectionCreateDialog()));
            }
            return trading;
        }

        private static ToolStripMenuItem Panel(ICore core, TradingGui.TradingGui tradingGui, string text, System.Func<WorkspaceItemState> state)
        {
            return Item(core, text, () => tradingGui.Restore(state(), new Dictionary<int, IWorkspaceItem>()));
        }

        /// <summary>
        /// A menu item whose action the edition may refuse: the refusal is shown.
        /// </summary>
        private static ToolStripMenuItem Item(ICore core, string text, System.Action action)
        {
            return new ToolStripMenuItem(text, null, (s, e) =>
            {
                try
                {
                    action();
                }
                catch (System.InvalidOperationException exception)
                {
                    core.Log?.InfoException("GuiManager", exception);
                    MessageBox.Show(core.GuiManager.MainWindow, exception.Message, text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            });
        }

        /// <summary>
        /// Flattening is the Flatten feature's.
        /// </summary>
        private static void Flatten(ICore core, System.Action flatten)
        {
            core.FeatureManager?.EnsureFeatureAvailable("Flatten");
            flatten();
        }

        private static void Flatten(ITradingManager tradingManager, System.Func<ITradingPosition, bool> which)
        {
            foreach (var position in tradingManager.GetOpenedPositions().Where(which).ToList())
                tradingManager.Flat(position.Account, position.Instrument);
        }
    }
}
