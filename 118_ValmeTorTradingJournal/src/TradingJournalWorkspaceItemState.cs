/*
 * Holds a journal window's saved grid state, template and date filter type, linked to the journal
 * plugin through PluginId. Restore picks a default template by FilterType when Template is null.
 */
using System;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValmeTor.TradingJournal
{
    public class TradingJournalWorkspaceItemState : WorkspaceItemState
    {
        #region Properties
        public override Guid PluginId => TradingJournalManager.PluginId;

        public DGVState DGVState { get; set; }
        public TradingJournalTemplateItem Template { get; set; }
        public DateRangeFilterType FilterType { get; set; } = DateRangeFilterType.Off;
        #endregion
    }
}
