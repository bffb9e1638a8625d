using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Containers;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// User control to Rename an user tab in ValbeZa
    /// </summary>
    internal sealed class CtlRenameTab : AlroniaBaseUserControl
    {
        #region Properties

        /// <summary>
        /// The name of the tab.
        /// </summary>
        public string TabName
        {
            get
            {
                // The name is not trimmed, even though OK rejects input that is blank after
                // trimming.
                return tbxTabName.Text;
            }
        }
        #endregion

        private string name;
        private IContainer components;
        private NTextBox tbxTabName;
        private NButton btnOk;
        private NButton btnCancel;

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public CtlRenameTab()
        {
            ///
            /// This call is required by the Windows.Forms Designer.
            /// 
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CtlRenameTab(string name)
        {
            ///
            /// This call is required by the Windows.Forms Designer.
            /// 
            InitializeComponent();
            // A non-null name switches the control into rename mode: the box is prefilled on load
            // and OK sets a DialogResult instead of closing directly.
            this.name = name;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the control and initializes all data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The prefill is done on load rather than in the constructor.
            if(name != null) tbxTabName.Text = name;
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Handles the add button click.
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Validate the input.
            if (String.IsNullOrEmpty(tbxTabName.Text.Trim()))
                return;

            // In rename mode OK sets DialogResult.OK and does not call Close itself; in the other
            // mode it closes the window without setting any result.
            if (name != null)
            {
                // Un-bind the events.
                btnOk.Click -= OnOkButtonClick;
                // The handlers are detached first, so a second click cannot fire again while the
                // window is closing.
                btnCancel.Click -= OnCancelButtonClick;
                ParentContentWindow.ShouldMaximizeContent = false;

                ParentContentWindow.DialogResult = DialogResult.OK;
            }
            else
            // Close the dialog.
            ParentContentWindow.Close();
        }

        /// <summary>
        /// Handles the cancel button click.
        /// </summary>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Un-bind the events.
            btnOk.Click -= OnOkButtonClick;
            btnCancel.Click -= OnCancelButtonClick;
            // Maximising is turned off before closing, the same as in the rename OK path.
            ParentContentWindow.ShouldMaximizeContent = false;

            ParentContentWindow.DialogResult = DialogResult.Cancel;
            // Close the dialog.
            ParentContentWindow.Close();
        }
        #endregion

        #region Overrides of Control

        /// <summary>
        /// Dispose the control.
        /// </summary>
        /// <param name="disposing"><value>true</value> To clean up both managed and unmanaged resources. Otherwise, <value>false</value> to clean up only the unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbxTabName = new NTextBox();
            this.btnOk = new NButton();
            this.btnCancel = new NButton();
            this.SuspendLayout();
            // 
            // tbxTabName
            // 
            this.tbxTabName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbxTabName.Location = new Point(12, 12);
            this.tbxTabName.Name = "tbxTabName";
            this.tbxTabName.Size = new Size(276, 20);
            this.tbxTabName.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(116, 44);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(84, 26);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.OnOkButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(204, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(84, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.OnCancelButtonClick);
            // 
            // CtlRenameTab
            // 
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbxTabName);
            this.Name = "CtlRenameTab";
            this.Size = new Size(300, 82);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
