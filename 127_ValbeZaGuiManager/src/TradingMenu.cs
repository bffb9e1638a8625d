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
    /// The main window's trading menu: the trading GUI's panels, flattening the positions and adding an account.
    /// </summary>
    internal static class TradingMenu
    {
        public static ToolStripMenuItem Create(ICore core)
        {
            var trading = new ToolStripMenuItem("&Trading");
            var tradingGui = core.Plugins.OfType<TradingGui.TradingGui>().FirstOrDefault();
            if (tradingGui != null)
            {
                trading.DropDownItems.Add(Panel(tradingGui, TradingGuiResources.TradingGui_msg3, () => new OrderManagerWorkspaceItemState { IsDefaultCaption = true, ShowActiveOrders = false }));
                trading.DropDownItems.Add(Panel(tradingGui, TradingGuiResources.TradingGui_msg2, () => new PositionManagerWorkspaceItemState()));
                trading.DropDownItems.Add(Panel(tradingGui, TradingGuiResources.TradingGui_msg4, () => new TradesManagerWorkspaceItemState()));
                trading.DropDownItems.Add(Panel(tradingGui, TradingGuiResources.TradingGui_msg5, () => new TradeStatesWorkspaceItemState { IsDefaultCaption = true }));
                trading.DropDownItems.Add(Panel(tradingGui, TradingGuiResources.TradingGui_msg1, () => new ExecutionManagerWorkspaceItemState()));
                trading.DropDownItems.Add(Panel(tradingGui, TradingGuiResources.TradingGui_msg6, () => new AccountsWorkspaceItemState { IsDefaultCaption = true }));
                trading.DropDownItems.Add(new ToolStripSeparator());
            }

            var tradingManager = core.TradingManager;
            trading.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_Flatten, null, (s, e) => tradingManager.FlatTrades(tradingManager.GetAccount((IInstrument)null))));
            trading.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_FlattenAll, null, (s, e) => tradingManager.FlatAll()));
            trading.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_FlattenLong, null, (s, e) => Flatten(tradingManager, p => p.Quantity > 0)));
            trading.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_FlattenShort, null, (s, e) => Flatten(tradingManager, p => p.Quantity < 0)));
            if (core.AccountManager != null)
            {
                trading.DropDownItems.Add(new ToolStripSeparator());
                trading.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_AddNewAccount, null, (s, e) => core.AccountManager.ShowConnectionCreateDialog()));
            }
            return trading;
        }

        private static ToolStripMenuItem Panel(TradingGui.TradingGui tradingGui, string text, System.Func<WorkspaceItemState> state)
        {
            return new ToolStripMenuItem(text, null, (s, e) => tradingGui.Restore(state(), new Dictionary<int, IWorkspaceItem>()));
        }

        private static void Flatten(ITradingManager tradingManager, System.Func<ITradingPosition, bool> which)
        {
            foreach (var position in tradingManager.GetOpenedPositions().Where(which).ToList())
                tradingManager.Flat(position.Account, position.Instrument);
        }
    }
}
