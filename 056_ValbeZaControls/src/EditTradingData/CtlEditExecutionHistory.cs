/*
 * Edits a copy of an execution history inside a dialog. The constructor keeps the given object and
 * makes a copy. Every visibility change binds the embedded view to whatever copy is current. Apply
 * asks the view to write its editors into the copy, then sets the hosting form's DialogResult to
 * OK. Cancel replaces the copy with a fresh one built from the original and sets Cancel. The
 * caller reads Execution once the dialog has finished.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.EditTradingData
{
    public class CtlEditExecutionHistory : ValbeZa.Plugins.AlroniaBaseUserControl
    {
        private IContainer components;
        private NButton btnCancel;
        private NButton btnApply;
        private CtlExecutionHistoryView ctlExecutionHistoryView;

        /// <summary>
        /// The execution as it was given; it is not changed here.
        /// </summary>
        public ExecutionHistory OriginalExecution { get; }

        /// <summary>
        /// The copy that is edited; Apply writes the editors into it.
        /// </summary>
        public ExecutionHistory Execution { get; private set; }

        public CtlEditExecutionHistory(ExecutionHistory execution)
        {
            InitializeComponent();
            OriginalExecution = execution;
            // Working on a copy leaves OriginalExecution untouched, so Cancel always has the
            // unedited values to rebuild from.
            Execution = new ExecutionHistory(execution);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Rebinding on every visibility change lets the view pick up the current copy,
            // including one that Cancel has replaced.
            ctlExecutionHistoryView.Execution = Execution;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A caller that reads Execution after Cancel gets values equal to the original and
            // none of the edits.
            Execution = new ExecutionHistory(OriginalExecution);
            var form = FindForm();
            // FindForm returns null when the control is not placed on a form; then only the copy
            // is reset.
            if (form != null)
                form.DialogResult = DialogResult.Cancel;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Runs before the OK result so the copy already holds the edited values when the
            // caller reads Execution.
            ctlExecutionHistoryView.UpdateExecution();
            var form = FindForm();
            if (form != null)
                form.DialogResult = DialogResult.OK;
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
            ctlExecutionHistoryView = new CtlExecutionHistoryView();
            btnApply = new NButton();
            btnCancel = new NButton();
            SuspendLayout();
            ctlExecutionHistoryView.Location = new System.Drawing.Point(0, 0);
            ctlExecutionHistoryView.Size = new System.Drawing.Size(300, 130);
            ctlExecutionHistoryView.Name = "ctlExecutionHistoryView";
            btnApply.Location = new System.Drawing.Point(60, 136);
            btnApply.Size = new System.Drawing.Size(110, 24);
            btnApply.Name = "btnApply";
            btnApply.Text = "Apply";
            btnApply.Click += btnApply_Click;
            btnCancel.Location = new System.Drawing.Point(180, 136);
            btnCancel.Size = new System.Drawing.Size(110, 24);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            Controls.Add(ctlExecutionHistoryView);
            Controls.Add(btnApply);
            Controls.Add(btnCancel);
            Name = "CtlEditExecutionHistory";
            Size = new System.Drawing.Size(300, 168);
            ResumeLayout(false);
        }
    }
}
