using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.EditTradingData
{
    /// <summary>
    /// Panel with apply and cancel buttons around an order view.
    /// </summary>
    public class CtlEditOrder : ValbeZa.Plugins.AlroniaBaseUserControl
    {
        /// <summary>
        /// Readonly and not assigned in the constructor, so it keeps its default of null.
        /// </summary>
        private readonly Order _originalOrder;
        private Order _order;
        private IContainer components;
        private NButton btnApply;
        private NButton btnCancel;
        private CtlOrderView ctlOrderView;
        private TableLayoutPanel tableLayoutPanel;

        public Order OriginalOrder
        {
            // Always returns null as written.
            get { return null; }
        }

        public Order Order
        {
            get { return null; }
            // The private setter discards the value, so the constructor's assignment has no effect
            // on the getter.
            private set
            {
            }
        }

        /// <summary>
        /// Always reports true, and assignments are ignored.
        /// </summary>
        public bool AllowOrderNumberEditing
        {
            get { return true; }
            set { }
        }

        public CtlEditOrder(Order order)
        {
            Order = order;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
