using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.UserControls;

namespace ValmeTor.TradingJournal.Summary
{
    /// <summary>
    /// Base of the journal's summary panels: each shows one view of the trades the journal
    /// window lists, and is given them again whenever the list changes.
    /// </summary>
    internal abstract class SummaryControl : AlroniaBaseUserControl
    {
        protected SummaryControl()
        {
        }

        protected SummaryControl(ICore core)
        {
            Core = core;
        }

        protected ICore Core { get; }

        /// <summary>
        /// Shows the trades given.
        /// </summary>
        public abstract void Update(IEnumerable<TradingJournalItem> data);
    }
}
