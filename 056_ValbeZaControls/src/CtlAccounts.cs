/*
 * Shows trading accounts in a checkable tree grouped by account connection, and reports which
 * accounts are checked. ReloadAccounts collects the distinct connections off the UI thread. It
 * then rebuilds the tree on the UI thread through CreateConnectionNode and CreateAccountNode and
 * restores check marks with CheckAccounts. Account nodes carry their IAccount in Tag, datafeed
 * children carry an account/datafeed Pair, and CheckedAccounts reads these tags back. User checks
 * pass through OnTreeListNotify, which pushes the state down the subtree before raising
 * CheckedAccountsChanged.
 */
namespace ValbeZa.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ValbeZa.Plugins;
    using Nevron.UI.WinForm.Controls;
    using Nevron.UI;
    using System.Globalization;
    using ValbeZa.Helper;
    using ValbeZa.Plugins.Utils;
    using System.Threading.Tasks;

    public class CtlAccounts : UserControl
    {
        private IContainer components;
        private NTreeList treeList;
        /// <summary>
        /// Filled by SaveColumnSettings and null until then, in which case LoadColumnSettings does
        /// nothing.
        /// </summary>
        private int[] _columnWidths;

        /// <summary>
        /// Hidden from the designer and assigned at run time. It must be set before reloading or
        /// checking, because every builder reads from it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICore Core { get; set; }

        /// <summary>
        /// Raised when a node is checked or unchecked.
        /// </summary>
        public event EventHandler CheckedAccountsChanged;

        public IEnumerable<IAccount> CheckedAccounts
        {
            get
            {
                // Only Unchecked is excluded, so partially checked nodes count as well.
                var rootCheckedNodes = treeList.GetNodes((NTreeNode item) => item.CheckState != NCheckState.Unchecked).ToArray();

                // Plain account nodes are yielded first, then the account half of each Pair node.
                // Nothing is de-duplicated, so an account appears once per matching node.
                foreach (var node in rootCheckedNodes.OfType<NTreeListNode>().Where(node => node.Tag is IAccount))
                    yield return (IAccount)node.Tag;

                foreach (var node in rootCheckedNodes.OfType<NTreeListNode>().Where(node => node.Tag is Pair<IAccount, IDatafeed>))
                    yield return ((Pair<IAccount, IDatafeed>)node.Tag).First;
            }
        }

        public CtlAccounts()
        {
            InitializeComponent();
        }

        public void ReloadAccounts(IEnumerable<int> checkedAccountIds)
        {
            // The connections are collected asynchronously; t.Result is read on the UI thread after the
            // task has finished, and it rethrows there if loading failed.
            Task.Run(() => Core.TradingManager.Accounts.Select(account => account.AccountConnection).Distinct().ToArray()).ContinueWith(t =>
            {
                // Guards only the BeginInvoke call itself, which fails for example when the
                // control no longer has a window handle. Exceptions inside the queued delegate are
                // not caught here.
                try
                {
                    BeginInvoke((Action)(() =>
                    {
                        treeList.Nodes.Clear();
                        // The id sequence is materialized on the UI thread, before the tree is
                        // repopulated.
                        int[] ids = checkedAccountIds.ToArray();
                        foreach (var connection in t.Result)
                            treeList.Nodes.Add(CreateConnectionNode(connection));
                        // Runs only after all nodes exist, because CheckAccounts finds account
                        // nodes through their Tag.
                        CheckAccounts(ids);
                    }));
                }
                catch (Exception)
                {
                    Debug.WriteLine(@"ApplicationTerminated");
                }
            });
        }

        /// <summary>
        /// Keeps the tree's column widths, so that they survive the popup closing and opening again.
        /// </summary>
        public void SaveColumnSettings()
        {
            _columnWidths = treeList.Columns.Select(column => column.Width).ToArray();
        }

        public void LoadColumnSettings()
        {
            // Restores as many widths as both sides allow. With 3 saved widths and 2 columns,
            // columns 0 and 1 are set and the third width is ignored.
            for (int i = 0; _columnWidths != null && i < _columnWidths.Length && i < treeList.Columns.Count; i++)
                treeList.Columns[i].Width = _columnWidths[i];
        }

        public void CheckAccounts(int[] checkedAccountIds)
        {
            // Keeps non-simulation accounts that have at least one connected datafeed on their own
            // connection. The Pair is built, but only the account is kept.
            var accountsA = (from account in Core.TradingManager.Accounts
                             where !account.IsSimulation
                             let connections = Core.RealtimeManager.ConnectedConnections.Where(c => c.AccountConnection == account.AccountConnection).ToArray()
                             where connections.Any()
                             select new Pair<IAccount, IDatafeed>(account, connections.First()))
                    .Select(item => item.First)
                    .ToArray();

            var nodesA = treeList.GetNodes((NTreeNode item) => true).OfType<NTreeListNode>().ToArray();

            // Matches each account-tagged node to a selected account by Id. Nodes of simulation
            // accounts are never matched and keep their current state.
            var nodesX = (from node in nodesA
                          where node.Tag is IAccount
                          from account in accountsA.Where(item => item.Id == ((IAccount)node.Tag).Id)
                          select new { node, item = account, }).ToArray();


            foreach (var item in nodesX)
            {
                // A node with children is expanded and set to Unchecked. Only a leaf account node
                // takes its state from checkedAccountIds.
                if (item.node.Nodes.Count > 0)
                {
                    item.node.Expanded = true;
                    ((NTreeNode)item.node).CheckState = NCheckState.Unchecked;
                }
                else ((NTreeNode)item.node).CheckState = checkedAccountIds.Contains(item.item.Id) ? NCheckState.Checked : NCheckState.Unchecked;
            }
        }

        /// <summary>
        /// Builds a connection node with fixed Simulation and Real-Time branches. A simulation
        /// account gets a node under both branches, and a real account gets one only under
        /// Real-Time.
        /// </summary>
        private NTreeListNode CreateConnectionNode(AccountConnection connection)
        {
            NTreeListItem treeListItem = new NTreeListItem();
            treeListItem.SetValue(0, connection.ConnectionName.ToString(CultureInfo.InvariantCulture));
            treeListItem.Expanded = true;
            NTreeListNode treeListNode = new NTreeListNode(treeListItem);

            NTreeListItem treeListItem2 = new NTreeListItem();
            treeListItem2.SetValue(0, "Simulation");
            treeListItem2.Expanded = true;
            NTreeListNode treeListNode2 = new NTreeListNode(treeListItem2);

            NTreeListItem treeListItem3 = new NTreeListItem();
            treeListItem3.SetValue(0, "Real-Time");
            treeListItem3.Expanded = true;
            NTreeListNode treeListNode3 = new NTreeListNode(treeListItem3);

            treeListNode.Nodes.Add(treeListNode2);
            treeListNode.Nodes.Add(treeListNode3);
            var enumerable = Core.TradingManager.Accounts.Where(item => item.AccountConnection == connection);
            foreach (IAccount current in enumerable)
            {
                if (current.IsSimulation)
                {
                    treeListNode2.Nodes.Add(CreateAccountNode(current, true));
                    treeListNode3.Nodes.Add(CreateAccountNode(current, false));
                }
                else
                {
                    treeListNode3.Nodes.Add(CreateAccountNode(current, false));
                }
            }
            return treeListNode;
        }

        /// <summary>
        /// Returns a checkable account node tagged with the account, with one child per datafeed
        /// option.
        /// </summary>
        private NTreeListNode CreateAccountNode(IAccount account, bool isSimulation)
        {
            NTreeListItem treeListItem = new NTreeListItem();
            treeListItem.CheckBoxVisible = true;
            treeListItem.SetValue(0, account.Name);
            NTreeListNode treeListNode = new NTreeListNode(treeListItem) { Tag = account, Expanded = true, };
            List<IDatafeed> list = Core.RealtimeManager.ConnectedConnections.Where(item => item.AccountConnection == account.AccountConnection).ToList();
            // If a datafeed on the account's own connection is connected, the first such datafeed
            // becomes one Local child, labelled according to isSimulation.
            if (list.Count > 0)
            {
                treeListItem = new NTreeListItem();
                treeListItem.CheckBoxVisible = true;
                treeListItem.SetValue(0, isSimulation ? "Local Simulation" : "Local trading");
                // The Tag gets its own Pair with the same values as the constructor argument, and
                // CheckedAccounts reads the Tag.
                NTreeListNode treeListNode2 = new NTreeListNode(treeListItem, new Pair<IAccount, IDatafeed>(account, list.First<IDatafeed>())) { Tag = new Pair<IAccount, IDatafeed>(account, list.First<IDatafeed>()), Expanded = true, };
                treeListNode.Nodes.Add(treeListNode2);
            }
            // Each connected datafeed on another connection adds a child named after that
            // datafeed.
            var list2 = Core.RealtimeManager.ConnectedConnections.Where(item => item.AccountConnection != account.AccountConnection).ToList();
            foreach (IDatafeed current in list2)
            {
                treeListItem = new NTreeListItem();
                treeListItem.CheckBoxVisible = true;
                treeListItem.SetValue(0, current.Name);
                NTreeListNode treeListNode3 = new NTreeListNode(treeListItem, new Pair<IAccount, IDatafeed>(account, current)) { Tag = new Pair<IAccount, IDatafeed>(account, current), Expanded = true, };
                treeListNode.Nodes.Add(treeListNode3);
            }
            return treeListNode;
        }

        /// <summary>
        /// Copies the check state depth first to every descendant, so checking a connection or
        /// branch node sets all accounts and datafeeds beneath it.
        /// </summary>
        private void PropagateCheckState(NTreeNode nNode)
        {
            for (int i = 0; i < nNode.Nodes.Count; i++)
            {
                nNode.Nodes[i].CheckState = nNode.CheckState;
                PropagateCheckState(nNode.Nodes[i]);
            }
        }

        private void OnTreeListNotify(object s, NLightUIItemNotifyData e)
        {
            if (e.NotifyType == NLightUINotifyType.ItemChecked)
            {
                // The subtree is updated before the event fires, so handlers that read
                // CheckedAccounts see the propagated states.
                PropagateCheckState((NTreeNode)e.Item);
                CheckedAccountsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tree list docked to fill the control and wires its Notify event to
        /// OnTreeListNotify while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeList = new Nevron.UI.WinForm.Controls.NTreeList();
            this.SuspendLayout();

            this.treeList.CheckBoxTreeLines = true;
            this.treeList.GridLineStyle = NTreeListGridLines.Both;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.DrawBackground = true;
            this.treeList.DrawFocusRectangle = true;
            this.treeList.DrawSelectedBackgroundMode = ((Nevron.UI.WinForm.Controls.NTreeListDrawSelectedBackgroundMode)((Nevron.UI.WinForm.Controls.NTreeListDrawSelectedBackgroundMode.All | Nevron.UI.WinForm.Controls.NTreeListDrawSelectedBackgroundMode.HoveredUnselectedItems)));
            this.treeList.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList.ImageList = null;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.MultiSelect = true;
            this.treeList.SelectCheckedNodes = true;
            this.treeList.Name = "nTreeList";
            this.treeList.Size = new System.Drawing.Size(499, 359);
            this.treeList.TabIndex = 85;
            this.treeList.Notify += this.OnTreeListNotify;

            this.Controls.Add(this.treeList);
            this.Name = "CtlAccounts";
            this.Size = new System.Drawing.Size(499, 359);
            this.ResumeLayout(false);
        }
    }
}
