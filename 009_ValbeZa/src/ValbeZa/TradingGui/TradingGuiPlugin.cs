/*
 * Holds the trading plug-in's workspace state as plain data objects with no logic beyond field
 * access. The plug-in-level state keeps six lists of integer holder identifiers, one for each kind
 * of connected view, plus the states of the open panels. Two tab-level states each keep a DGVState
 * and a default-caption flag, and the trade-states tab adds a UsePLPercent flag and a date range
 * filter. Every class here reports TradingGui.PluginGuid as its PluginId, so all of them resolve
 * to the same plug-in.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Derives from BaseWorkspaceItemState, unlike the two tab states below, which derive from
    /// WorkspaceItemState.
    /// </summary>
    public class TradingGuiPluginWorkspaceItemState : BaseWorkspaceItemState
    {
        #region DataMembers
        /// <summary>
        /// The constructor creates none of the six lists, so each stays null until a setter assigns
        /// it, and readers must allow for null.
        /// </summary>
        List<int> tradeConnectedInstrumentHolders;

        List<int> tradeStateConnectedInstrumentHolders;

        List<int> orderConnectedInstrumentHolders;

        List<int> positionConnectedInstrumentHolders;

        List<int> journalConnectedInstrumentHolders;

        List<int> executionsConnectedInstrumentHolders;

        #endregion
        #region Overrides

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingGuiPluginWorkspaceItemState()
            : base() { }

        public override Guid PluginId { [MethodImpl(MethodImplOptions.NoInlining)] get => TradingGui.PluginGuid; }
        #endregion

        /// <summary>
        /// The getter hands back the stored list itself, so adding or removing identifiers through
        /// the returned list changes this state directly.
        /// </summary>
        public List<int> TradeConnectedInstrumentHolders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tradeConnectedInstrumentHolders;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tradeConnectedInstrumentHolders = value;
            }
        }

        public List<int> TradeStateConnectedInstrumentHolders { [MethodImpl(MethodImplOptions.NoInlining)] get { return tradeStateConnectedInstrumentHolders; } [MethodImpl(MethodImplOptions.NoInlining)] set { tradeStateConnectedInstrumentHolders = value; } }

        public List<int> OrderConnectedInstrumentHolders { [MethodImpl(MethodImplOptions.NoInlining)] get { return orderConnectedInstrumentHolders; } [MethodImpl(MethodImplOptions.NoInlining)] set { orderConnectedInstrumentHolders = value; } }

        public List<int> PositionConnectedInstrumentHolders { [MethodImpl(MethodImplOptions.NoInlining)] get { return positionConnectedInstrumentHolders; } [MethodImpl(MethodImplOptions.NoInlining)] set { positionConnectedInstrumentHolders = value; } }

        public List<int> JournalConnectedInstrumentHolders { [MethodImpl(MethodImplOptions.NoInlining)] get { return journalConnectedInstrumentHolders; } [MethodImpl(MethodImplOptions.NoInlining)] set { journalConnectedInstrumentHolders = value; } }

        /// <summary>
        /// The states of the plug-in's open panels, opened again with the workspace.
        /// </summary>
        public List<WorkspaceItemState> Panels { get; set; }

        /// <summary>
        /// Like the other holder lists, this one is null until assigned.
        /// </summary>
        public List<int> ExecutionsConnectedInstrumentHolders { [MethodImpl(MethodImplOptions.NoInlining)] get { return executionsConnectedInstrumentHolders; } [MethodImpl(MethodImplOptions.NoInlining)] set { executionsConnectedInstrumentHolders = value; } }
    }

    /// <summary>
    /// This class implements the state of the Workspace tab 'TradeStates'.
    /// </summary>
    public class TradeStatesWorkspaceItemState : WorkspaceItemState
    {
        #region DataMembers
        /// <summary>
        /// The field defaults stand until set, because the constructor only calls the base
        /// constructor: isDefaultCaption and usePLPercent start false, and dgvState and filterState
        /// start null.
        /// </summary>
        bool isDefaultCaption;

        private DGVState dgvState;

        bool usePLPercent;

        private DateRangeFilterState filterState;

        #endregion

        #region Overrides
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeStatesWorkspaceItemState()
            : base()
        {
        }

        /// <summary>
        /// Returns the same identifier as the plug-in-level state, so this tab is attributed to the
        /// trading plug-in.
        /// </summary>
        public override Guid PluginId { [MethodImpl(MethodImplOptions.NoInlining)] get { return TradingGui.PluginGuid; } }
        #endregion
        #region Properties

        /// <summary>
        /// The setter stores the reference as given, with no copy and no null check.
        /// </summary>
        public DGVState DGV { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dgvState; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dgvState = value; } }

        public bool IsDefaultCaption { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isDefaultCaption; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isDefaultCaption = value; } }

        public bool UsePLPercent { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.usePLPercent; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.usePLPercent = value; } }

        public DateRangeFilterState FilterState { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.filterState; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.filterState = value; } }
        #endregion
    }

    /// <summary>
    /// This class implements the state of the Workspace tab 'Accounts'.
    /// </summary>
    public class AccountsWorkspaceItemState : WorkspaceItemState
    {
        #region DataMembers
        /// <summary>
        /// Carries the same caption flag and grid state as the trade-states tab but has no
        /// UsePLPercent flag or date range filter.
        /// </summary>
        private bool isDefaultCaption;

        private DGVState dgvState;

        #endregion
        #region Overrides
        /// <summary>
        /// Leaves both fields at their defaults: false for the caption flag and null for the grid
        /// state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountsWorkspaceItemState()
            : base()
        {
        }

        public override Guid PluginId { [MethodImpl(MethodImplOptions.NoInlining)] get { return TradingGui.PluginGuid; } }
        #endregion
        #region Properties

        public DGVState DGV { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.dgvState; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.dgvState = value; } }

        public bool IsDefaultCaption { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.isDefaultCaption; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.isDefaultCaption = value; } }
        #endregion
    }
}
