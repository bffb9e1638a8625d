/*
 * A panel with one action button that wraps a TradeDataProvider built from an order, a trade or a
 * trade state. Loading the panel calls Run on the provider, and each button click calls qE36ZldIEy
 * on the same provider.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace TradeOrderUI
{
    class TradeOrderPanel : AlroniaBaseUserControl
    {
        /// <summary>
        /// Each constructor assigns this once, and both OnLoad and the click handler use it.
        /// </summary>
        private readonly OWmosUDduDHikhVhjy2.TradeDataProvider dataProvider;

        // ---- UI Controls ----
        private System.ComponentModel.IContainer components;
        private NButton actionButton;
        private TableLayoutPanel tableLayoutPanel;

        // ---- Constructors ----
        public TradeOrderPanel(ITradingOrder order)
        {
            InitializeControls();
            dataProvider = new OWmosUDduDHikhVhjy2.TradeDataProvider(order);
        }

        public TradeOrderPanel(ITradingTrade trade)
        {
            InitializeControls();
            dataProvider = new OWmosUDduDHikhVhjy2.TradeDataProvider(trade);
        }

        public TradeOrderPanel(ITradingTradeState tradeState)
        {
            InitializeControls();
            dataProvider = new OWmosUDduDHikhVhjy2.TradeDataProvider(tradeState);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Run is called here on load rather than in the constructors.
            dataProvider?.Run();
        }

        public override void OnClosed()
        {
        }

        /// <summary>
        /// The click handler is attached before the provider is assigned, but a click can only come
        /// after the constructor has finished.
        /// </summary>
        private void InitializeControls()
        {
            actionButton = new NButton();
            actionButton.Click += OnActionButtonClick;
            Controls.Add(actionButton);
        }

        private void OnActionButtonClick(object sender, System.EventArgs e)
        {
            dataProvider.qE36ZldIEy();
        }

        /// <summary>
        /// The components container is disposed only when disposing is true and a container exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing && components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Places the button in a single-cell table that fills the control, with one column and one
        /// row at 100 percent.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            actionButton = new NButton();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.Controls.Add(actionButton, 0, 0);
            actionButton.Click += OnActionButtonClick;
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Location = new System.Drawing.Point(5, 84);
            tableLayoutPanel.Margin = new Padding(4);
            tableLayoutPanel.Name = "tableLayoutPanel1";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new System.Drawing.Size(230, 31);
            tableLayoutPanel.TabIndex = 0;
            ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
        }
    }
}
