/*
 * Holds a chart's saved trading pad setup for XML serialization: the list of pad states, the
 * active pad's id and the panel's collapsed status. Clone copies the list container and the
 * activate state, but it shares the pad state objects with the original.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
    public class ChartTradingPadsTemplateItem : ICloneable<ChartTradingPadsTemplateItem>, ICloneable
    {
        #region TradingPadActivateState

        public class TradingPadActivateState : ICloneable<ChartTradingPadsTemplateItem.TradingPadActivateState>, ICloneable
        {
            private Guid activeTradingPadId;
            private TradingPanelCollapsedStatus collapsedStatus;

            #region Properties

            [XmlAttribute]
            public Guid ActiveTradingPadId
            {
                get { return this.activeTradingPadId; }
                set { this.activeTradingPadId = value; }
            }

            [XmlAttribute]
            public TradingPanelCollapsedStatus CollapsedStatus
            {
                get { return this.collapsedStatus; }
                set { this.collapsedStatus = value; }
            }

            #endregion

            public ChartTradingPadsTemplateItem.TradingPadActivateState Clone()
            {
                // Both fields are value types, so the copy is fully independent of the original.
                return new ChartTradingPadsTemplateItem.TradingPadActivateState() { ActiveTradingPadId = this.ActiveTradingPadId, CollapsedStatus = this.CollapsedStatus };
            }

            #region ICloneable Members

            object ICloneable.Clone()
            {
                return this.Clone();
            }

            #endregion
        }

        #endregion

        private TradingPadActivateState activateState;
        private List<BaseWorkspaceItemState> tradingPads;

        #region Properties

        [XmlElement]
        public TradingPadActivateState ActivateState
        {
            get { return this.activateState; }
            set { this.activateState = value; }
        }

        /// <summary>
        /// Either property may be null. Clone keeps a null as null.
        /// </summary>
        [XmlArray]
        public List<BaseWorkspaceItemState> TradingPads
        {
            get { return this.tradingPads; }
            set { this.tradingPads = value; }
        }

        #endregion

        #region ICloneable<ChartTradingPadsTemplateItem> Members

        /// <summary>
        /// The clone gets a new list that holds the same BaseWorkspaceItemState objects. Adding a
        /// pad to the clone's list leaves the original unchanged, but editing a shared state object
        /// changes both. ActivateState is cloned, so changes to it stay with one item.
        /// </summary>
        public ChartTradingPadsTemplateItem Clone()
        {
            ChartTradingPadsTemplateItem result = new ChartTradingPadsTemplateItem();
            if (this.TradingPads != null)
            {
                result.TradingPads = new List<BaseWorkspaceItemState>();
                result.TradingPads.AddRange(this.TradingPads);
            }
            if (this.ActivateState != null)
            {
                result.ActivateState = this.ActivateState.Clone();
            }
            return result;
        }

        /// <summary>
        /// The non-generic ICloneable path returns the same shallow-list copy as the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
}
