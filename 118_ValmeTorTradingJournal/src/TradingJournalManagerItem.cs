using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.UserControls;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// The journal window as a workspace item: it holds the journal control and saves its state.
    /// </summary>
    internal sealed class TradingJournalManagerItem : AlroniaBaseUserControl, IWorkspaceItem
    {
        private readonly UCTradingJournal _control;

        public TradingJournalManagerItem(UCTradingJournal control)
        {
            _control = control;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }

        public UCTradingJournal Journal
        {
            get { return _control; }
        }

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return _control.State;
        }
    }
}
