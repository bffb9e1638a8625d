/*
 * Hosts a trade editor with OK and Cancel buttons. The constructor passes the Trade to the
 * embedded CtlTradeView, and Mode keeps its own copy while pushing each new value to the view
 * through SetMode. The OK button's Enabled is data-bound to a validity property of the view, so
 * the user can confirm only while the view reports valid data.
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
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.TradeViews
{
    /// <summary>
    ///  class TradeViewUserControl
    /// </summary>
    class TradeViewUserControl : AlroniaBaseUserControl
    {
        readonly Trade originalTrade;
        Trade trade;
        private System.ComponentModel.IContainer components;
        private ValbeZa.Controls.EditTradingData.CtlTradeView ctlTradeView;
        private NButton btnOk;
        private NButton btnCancel;

        public Trade OriginalTrade
        {
            get { return originalTrade; }
        }

        public Trade Trade
        {
            get { return trade; }
            private set { trade = value; }
        }

        public bool IsEditable { get; set; }

        /// <summary>
        /// What the editor lets the user change.
        /// </summary>
        public EditTradingDataMode Mode
        {
            get { return mode; }
            set
            {
                // The mode is cached here rather than read back from the view, so the getter
                // returns the last value assigned, whatever the view does with it in SetMode.
                mode = value;
                ctlTradeView.SetMode(value);
            }
        }
        private EditTradingDataMode mode;

        public TradeViewUserControl(
            Trade trade,
            EditTradingDataMode mode)
        {
            // Everything after this line relies on the controls that InitializeComponent creates.
            // Mode is set last, so SetMode reaches a view that already holds the trade.
            InitializeComponent();
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += BtnCancel_Click;
            Trade = trade;
            ctlTradeView.Trade = trade;
            Mode = mode;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ctlTradeView.Enabled = true;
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
            ctlTradeView = new CtlTradeView();
            btnOk = new NButton();
            btnCancel = new NButton();
            SuspendLayout();
            // 
            // ctlTradeView1
            // 
            ctlTradeView.DataBindings.Add(new Binding(DesignerStrings.BoundProperty(), this, nameof(Trade), true, DataSourceUpdateMode.OnPropertyChanged));
            ctlTradeView.AutoSize = true;
            ctlTradeView.ShowUpDown = GlobalUtilities.WindowsUpDownButtons.None;
            ctlTradeView.Size = new Size(0x28A, 0xC1);
            ctlTradeView.TabIndex = 0;
            // 
            // btn_ok
            // 
            btnOk.DataBindings.Add(new Binding(nameof(btnOk.Enabled), ctlTradeView, DesignerStrings.ValidityProperty(), true, DataSourceUpdateMode.OnPropertyChanged));
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(0x138, 190);
            btnOk.Name = DesignerStrings.OkButtonName();
            btnOk.Size = new Size(0x87, 0x18);
            btnOk.TabIndex = 2;
            btnOk.Text = DesignerStrings.OkButtonText();
            // 
            // btn_cancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(0x1B9, 190);
            btnCancel.Name = DesignerStrings.CancelButtonName();
            btnCancel.Size = new Size(0x87, 0x18);
            btnCancel.TabIndex = 3;
            btnCancel.Text = DesignerStrings.CancelButtonText();
            // 
            // TradeViewUserControl
            // 
            ActionButtons.LoadDefaults = false;
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(ctlTradeView);
            Size = new Size(0x28C, 0xF0);
            ResumeLayout(false);
        }
    }
}
