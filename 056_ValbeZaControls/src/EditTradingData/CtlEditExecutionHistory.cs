using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.EditTradingData
{
    /// <summary>
    /// Panel with apply and cancel buttons around an execution history view.
    /// </summary>
    public class CtlEditExecutionHistory : ValbeZa.Plugins.AlroniaBaseUserControl
    {
        private IContainer components;
        private NButton btnCancel;
        private NButton btnApply;
        private CtlExecutionHistoryView ctlExecutionHistoryView;

        /// <summary>
        /// Has no setter and is never assigned in the constructor, so it stays null.
        /// </summary>
        public ExecutionHistory OriginalExecution { get; }

        public ExecutionHistory Execution { get; private set; }

        /// <summary>
        /// Stores the passed reference as is; a null execution is not rejected here.
        /// </summary>
        public CtlEditExecutionHistory(ExecutionHistory execution)
        {
            Execution = execution;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnApply_Click(object sender, EventArgs e)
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
