/*
 * Shows the core's trading accounts in a tree, grouped under their connections, each with a
 * checkbox, an instrument-type column and a markets column, and saves checked accounts as defaults
 * when OK is clicked. The constructor checks the feature and builds the designer controls. Load
 * fills the tree and hands the OK and Cancel buttons to the host window. The OK click walks that
 * tree and sets defaults through the trading manager. The tree nodes are the only state carried
 * between loading and saving: each node's Tag holds its connection or account object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using ValbeZa.TradingGui.Properties;

namespace ValbeZa.TradingGui
{
    internal class CtlSelectActiveAccount : AlroniaBaseUserControl
    {
        /// <summary>
        /// Both column names are assigned to the columns in InitializeComponent and looked up again
        /// in CreateAccountNode, so they must stay in step with each other.
        /// </summary>
        private const string InstrumentTypesColumn = "clmInstrumentTypes";
        private const string MarketsColumn = "clmMarkets";
        /// <summary>
        /// Supplies the feature check, the account list, the default-account setter and the log.
        /// </summary>
        private readonly ICore _core;

        private IContainer components;
        private NButton btnOk;
        private NButton btnCancel;
        private AlroniaTreeList accountsTreeList;

        public CtlSelectActiveAccount(ICore core)
        {
            _core = core;

            if (!DesignMode)
            {
                // The feature check runs before the designer builds any child controls.
                _core.FeatureManager.EnsureFeatureAvailable("TradingAccounts");
            }

            InitializeComponent();

            // This comes after InitializeComponent because that method sets Name itself and would
            // overwrite an earlier value.
            Name = "TradingInformation_DefaultTradingAccounts";
        }

        private void InitAccounts()
        {
            GUIHelper.UpdateControlInSuspendDrawing(accountsTreeList, () =>
            {
                // Null datafeeds sort as an empty name, so they come first. GroupBy keeps the
                // order in which each connection first appears, and accounts are then sorted by
                // name within their connection. For example, feeds "B", "A", "A" on connections X,
                // Y, X produce Y first, then X.
                var accounts = _core.TradingManager.Accounts
                    .OrderBy(item => item.Datafeed == null ? string.Empty : item.Datafeed.Name)
                    .GroupBy(item => item.AccountConnection)
                    .SelectMany(group => group.OrderBy(item => item.Name));
                AccountConnection prevConn = null;
                NTreeListNode connNode = null;

                foreach (var account in accounts)
                {
                    // A new connection node is opened only when the connection changes from the
                    // previous account, so the grouping relies on the query above keeping each
                    // connection's accounts next to each other.
                    if (!account.AccountConnection.Equals(prevConn))
                    {
                        prevConn = account.AccountConnection;
                        connNode = CreateConnectionNode(prevConn);
                        accountsTreeList.Nodes.Add(connNode);
                    }

                    if (connNode != null)
                        connNode.Nodes.Add(CreateAccountNode(account));
                }

                // Expansion happens after every node is added, so all connections open with their
                // accounts visible.
                accountsTreeList.ExpandAll();
            });
        }

        private NTreeListNode CreateConnectionNode(AccountConnection connection)
        {
            NTreeListNode node = new NTreeListNode
            {
                Text = connection.ConnectionName,
                Tag = connection
            };

            return node;
        }

        private NTreeListNode CreateAccountNode(IAccount account)
        {
            NTreeListNode node = new NTreeListNode
            {
                Text = account.Name,
                Tag = account,
                CheckStyle = ItemCheckStyle.CheckBox,
                CheckState = account.IsDefault ? ItemCheckState.CheckedNormal : ItemCheckState.Unchecked
            };

            node.SubItems.Add(new NTreeListNodeStringSubItem
            {
                Column = accountsTreeList.Columns[InstrumentTypesColumn],
                Text = account.InstrumentsFilter4Trade.IsMarketsOnly
                    ? Resources.Str_CtlSelectActiveAccount_MarketsOnly
                    : InstrumentTypesExtensions.ToStringEx(account.InstrumentsFilter4Trade.InstrumentTypes, true)
            });

            node.SubItems.Add(new NTreeListNodeStringSubItem
            {
                Column = accountsTreeList.Columns[MarketsColumn],
                Text = GlobalHelper.ConvertToString(account.InstrumentsFilter4Trade.Exchanges)
            });

            return node;
        }

        private void SaveChanges()
        {
            // Tree nodes are enumerated as object, so each connection node is cast before its
            // children are read.
            foreach (var connNode in accountsTreeList.Nodes)
            {
                foreach (NTreeListNode accNode in ((NTreeListNode)connNode).Nodes)
                {
                    if (accNode.CheckState != ItemCheckState.CheckedNormal)
                        continue;

                    var acc = (IAccount)accNode.Tag;

                    try
                    {
                        _core.TradingManager.SetDefaultAccount(acc);
                        // This break leaves only the inner loop. Each connection therefore sets at
                        // most its first checked account, and the loop still goes on to later
                        // connections. If connection A has a1 and a2 checked and B has b1 checked,
                        // the calls are for a1 and then b1.
                        break;
                    }
                    catch (Exception ex)
                    {
                        var message = $"An error has occurred on attempt to set default account '{acc.Name}': {ex.Message}";
                        _core.Log.Trace(message, ex);
                        GUIHelper.ShowStopDialog(this, message);
                        // A failure is logged and shown, and the remaining accounts of that
                        // connection are skipped, but the loop still goes on to later connections.
                        break;
                    }
                }
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                InitAccounts();
            }

            // When the host is a window host, the buttons become its Accept and Cancel buttons.
            if (ControlHost is IWindowControlHost host)
            {
                host.CancelButton = btnCancel;
                host.AcceptButton = btnOk;
            }
        }

        private void OnOk_Click(object sender, EventArgs e)
        {
            SaveChanges();

            if (ControlHost is IWindowControlHost host)
            {
                // The result is set once SaveChanges returns, even if an error dialog was shown
                // during saving.
                host.DialogResult = true;
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is always disposed, whether or not components was set.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            NTreeListColumn nTreeListColumn1 = new NTreeListColumn();
            NTreeListColumn nTreeListColumn2 = new NTreeListColumn();
            NTreeListColumn nTreeListColumn3 = new NTreeListColumn();
            this.btnOk = new NButton();
            this.btnCancel = new NButton();
            this.accountsTreeList = new AlroniaTreeList();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(241, 153);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(OnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(322, 153);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // accountsTreeList
            // 
            this.accountsTreeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            nTreeListColumn1.Header.Name = null;
            nTreeListColumn1.Header.Text = "Account";
            nTreeListColumn1.MinimumWidth = 150;
            nTreeListColumn1.Name = "clmAccount";
            nTreeListColumn1.Width = 150;
            nTreeListColumn2.Header.Name = null;
            nTreeListColumn2.Header.Text = "Instrument Types";
            nTreeListColumn2.Name = InstrumentTypesColumn;
            nTreeListColumn3.Header.Name = null;
            nTreeListColumn3.Header.Text = "Markets";
            nTreeListColumn3.Name = MarketsColumn;
            this.accountsTreeList.Columns.AddRange(new NTreeListColumn[] {
            nTreeListColumn1,
            nTreeListColumn2,
            nTreeListColumn3});
            this.accountsTreeList.EnableColumnReorder = false;
            this.accountsTreeList.Location = new System.Drawing.Point(3, 3);
            this.accountsTreeList.MinimumSize = new System.Drawing.Size(368, 144);
            this.accountsTreeList.Name = "accountsTreeList";
            this.accountsTreeList.ShowRowHeader = false;
            this.accountsTreeList.Size = new System.Drawing.Size(394, 144);
            this.accountsTreeList.TabIndex = 1;
            this.accountsTreeList.Text = "nTreeList1";
            // 
            // CtlSelectActiveAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.accountsTreeList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.MinimumSize = new System.Drawing.Size(400, 179);
            this.Name = "CtlSelectActiveAccount";
            this.Size = new System.Drawing.Size(400, 179);
            this.Load += new EventHandler(OnLoad);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
