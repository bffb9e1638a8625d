/*
 * Edits a copy of an order inside a dialog. The constructor stores the given order and assigns a
 * copy through the Order setter. That setter also hands each new copy to the embedded order view.
 * Visibility changes bind the view to the current copy again. Apply only sets the hosting form's
 * DialogResult to OK and does not call into the view first. Cancel assigns a fresh copy of the
 * original, which reaches the view through the setter, and then sets Cancel. The view spans both
 * columns of the table's first row, and Apply and Cancel sit side by side in a fixed 32-pixel
 * bottom row.
 */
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
    public class CtlEditOrder : ValbeZa.Plugins.AlroniaBaseUserControl
    {
        private readonly Order _originalOrder;
        private Order _order;
        private bool _allowOrderNumberEditing = true;
        private IContainer components;
        private NButton btnApply;
        private NButton btnCancel;
        private CtlOrderView ctlOrderView;
        private TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// The order as it was given; it is not changed here.
        /// </summary>
        public Order OriginalOrder
        {
            get { return _originalOrder; }
        }

        /// <summary>
        /// The copy that is edited; Cancel puts the original's values back into a new copy.
        /// </summary>
        public Order Order
        {
            get { return _order; }
            private set
            {
                _order = value;
                // The null check lets the setter run even before InitializeComponent has created
                // the view.
                if (ctlOrderView != null)
                    ctlOrderView.Order = value;
            }
        }

        public bool AllowOrderNumberEditing
        {
            get { return _allowOrderNumberEditing; }
            set { _allowOrderNumberEditing = value; }
        }

        public CtlEditOrder(Order order)
        {
            InitializeComponent();
            _originalOrder = order;
            // Assigning through the setter binds the view to the copy as soon as the control is
            // built.
            Order = new Order(order);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ctlOrderView.Order = Order;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            var form = FindForm();
            // Without a hosting form, FindForm returns null and the click changes nothing.
            if (form != null)
                form.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The setter pushes this new copy to the view, so the view shows the original values
            // again.
            Order = new Order(_originalOrder);
            var form = FindForm();
            if (form != null)
                form.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel = new TableLayoutPanel();
            ctlOrderView = new CtlOrderView();
            btnApply = new NButton();
            btnCancel = new NButton();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Controls.Add(ctlOrderView, 0, 0);
            tableLayoutPanel.SetColumnSpan(ctlOrderView, 2);
            tableLayoutPanel.Controls.Add(btnApply, 0, 1);
            tableLayoutPanel.Controls.Add(btnCancel, 1, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            ctlOrderView.Dock = DockStyle.Fill;
            ctlOrderView.Name = "ctlOrderView";
            btnApply.Name = "btnApply";
            btnApply.Text = "Apply";
            btnApply.Anchor = AnchorStyles.Right;
            btnApply.Click += btnApply_Click;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Anchor = AnchorStyles.Left;
            btnCancel.Click += btnCancel_Click;
            Controls.Add(tableLayoutPanel);
            Name = "CtlEditOrder";
            Size = new System.Drawing.Size(420, 360);
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
