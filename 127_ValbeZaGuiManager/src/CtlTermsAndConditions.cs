using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Control to display the term and conditions.
    /// </summary>
    internal sealed class CtlTermsAndConditions : AlroniaBaseUserControl
    {
        #region Fields

        private readonly IBrowserComponent _browserComponent;
        private IContainer components;
        private NButton btnAgree;
        private NButton btnCancel;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CtlTermsAndConditions()
        {
            ///
            /// This call is required by the Windows.Forms Designer.
            /// 
            InitializeComponent();

            // The browser is taken from the core's browser manager and given back in DisposeControl,
            // so every instance must be disposed or the browser is never released.
            _browserComponent = GuiManager.Current?.Core?.BrowserManager?.CreateBrowser();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_browserComponent == null)
                return;

            // Get the web browser user control and add it to this control, then load the page.
            _browserComponent.Navigate(VGlobalConstants.ASPServerRootPath.AppendUri("layout/agb/termsandconditions.html"));
            _browserComponent.Dock = DockStyle.Fill;
            // The browser is added after the designer buttons, and the 36 px bottom padding keeps
            // the filled area clear of the buttons anchored at the bottom.

            // Add the control.
            Controls.Add((Control)_browserComponent);

            // Convert the color from &H272727 into the correct Color structure.
            // This color is used for the HTML page body.
            Color color = Color.FromArgb(byte.Parse("27", System.Globalization.NumberStyles.AllowHexSpecifier), byte.Parse("27", System.Globalization.NumberStyles.AllowHexSpecifier), byte.Parse("27", System.Globalization.NumberStyles.AllowHexSpecifier));

            // Set the property.
            ((Control)_browserComponent).BackColor = color;
        }

        /// <summary>
        /// Clean baby clean.
        /// </summary>
        /// <param name="disposing">Whether the component or control is being disposed.</param>
        protected override void DisposeControl(bool disposing)
        {
            // Check if the control is being disposed of.
            if (disposing)
            {
                // Release the component.
                _browserComponent?.Dispose();
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the agree button click event.
        /// </summary>
        private void OnAgreeButtonClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that the caller reads OK only when the user
            // agreed. Closing any other way leaves whatever result the window already had.
            ParentContentWindow.DialogResult = DialogResult.OK;
            ParentContentWindow.Close();
        }

        /// <summary>
        /// Handles the cancel button click event.
        /// </summary>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // The result is set to Cancel explicitly, so that an explicit cancel can be told apart
            // from closing the window.
            ParentContentWindow.DialogResult = DialogResult.Cancel;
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
            this.btnAgree = new NButton();
            this.btnCancel = new NButton();
            this.SuspendLayout();
            // 
            // btnAgree
            // 
            this.btnAgree.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAgree.Location = new Point(404, 367);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new Size(90, 26);
            this.btnAgree.TabIndex = 0;
            this.btnAgree.Text = "I agree";
            this.btnAgree.Click += new EventHandler(this.OnAgreeButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(500, 367);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.OnCancelButtonClick);
            // 
            // CtlTermsAndConditions
            // 
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAgree);
            this.Name = "CtlTermsAndConditions";
            this.Padding = new Padding(0, 0, 0, 36);
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
