/*
 * Hosts a trade-state editor with OK and Cancel buttons. The constructor hands the given
 * TradeState to the embedded CtlTradeStateView, Mode reads and writes straight through to that
 * view, and the OK button stays enabled only while the view reports IsValid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Helper;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Controls.EditTradingData;
using ValbeZa.Helper.TradingManager;

namespace ValbeZa.Controls.TradeViews
{
    /// <summary>
    ///  class TradeStateViewUserControl
    /// </summary>
    class TradeStateViewUserControl : AlroniaBaseUserControl
    {
        readonly TradeState originalTradeState;
        TradeState tradeState;
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NButton btnOk;
        private Nevron.UI.WinForm.Controls.NButton btnCancel;
        private ValbeZa.Controls.EditTradingData.CtlTradeStateView ctlTradeStateView;

        public TradeState OriginalTradeState
        {
            get { return originalTradeState; }
        }

        public TradeState TradeState
        {
            get { return tradeState; }
            private set { tradeState = value; }
        }

        public bool IsEditable { get; set; }

        /// <summary>
        /// What the editor lets the user change.
        /// </summary>
        public EditTradingDataMode Mode
        {
            // There is no backing field here. The embedded view holds the mode, so get and set
            // always reflect the view's current state.
            get { return ctlTradeStateView.Mode; }
            set { ctlTradeStateView.Mode = value; }
        }

        public TradeStateViewUserControl(
            TradeState tradeState,
            EditTradingDataMode mode)
        {
            // InitializeComponent must run first because it creates the buttons and the embedded
            // view that the following lines subscribe to and assign. Without it, the Mode setter
            // would hit a null view.
            InitializeComponent();
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += BtnCancel_Click;
            TradeState = tradeState;
            ctlTradeStateView.TradeState = tradeState;
            // Mode is assigned last, so the view already holds the trade state when its mode
            // changes.
            Mode = mode;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Each visibility change, whether the control is shown or hidden, re-enables the
            // embedded view. This undoes any earlier disabling of it.
            ctlTradeStateView.Enabled = true;
        }

        private void BtnOk_Click(object sender, EventArgs e) { }

        private void BtnCancel_Click(object sender, EventArgs e) { }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnCancel = new Nevron.UI.WinForm.Controls.NButton();
            btnOk = new Nevron.UI.WinForm.Controls.NButton();
            ctlTradeStateView = new ValbeZa.Controls.EditTradingData.CtlTradeStateView();
            SuspendLayout();
            // 
            // btn_Cancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(439, 337);
            btnCancel.Name = "btn_Cancel";
            btnCancel.Size = new System.Drawing.Size(117, 24);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            // 
            // btn_OK
            // 
            btnOk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", ctlTradeStateView, "IsValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(315, 337);
            btnOk.Name = "btn_OK";
            btnOk.Size = new System.Drawing.Size(115, 24);
            btnOk.TabIndex = 6;
            btnOk.Text = "OK";
            // 
            // ctlTradeStateView
            // 
            ctlTradeStateView.DataBindings.Add(new System.Windows.Forms.Binding("TradeState", this, "TradeState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            ctlTradeStateView.AutoScroll = true;
            ctlTradeStateView.AutoSize = true;
            ctlTradeStateView.FastStockTransactionSelected = false;
            // 
            // TradeStateViewUserControl
            // 
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(ctlTradeStateView);
            Size = new System.Drawing.Size(660, 376);
            ResumeLayout(false);
        }
    }
}
