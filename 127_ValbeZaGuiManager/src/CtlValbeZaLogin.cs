using System;
using System.ComponentModel;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Login Maske
    /// </summary>
    internal sealed class CtlValbeZaLogin : AlroniaBaseUserControl
    {
        #region Members

        private readonly ICore _core;
        private IContainer components;
        private NTextBox txtLogin;
        private NButton btnLogin;
        private NButton btnCancel;
        private NButton btnClose;

        #endregion Members

        #region Constructor

        /// <summary>
        /// The login panel requires a core and throws on null before any controls are built.
        /// </summary>
        public CtlValbeZaLogin(ICore core, bool showCancel)
        {
            if (core == null)
                throw new ArgumentNullException("core");
            InitializeComponent();
            
            // Visibility can only be set after InitializeComponent has created btnCancel. When
            // showCancel is false, the user has no Cancel button and only the login and close
            // buttons remain.
            btnCancel.Visible = showCancel;
            // The core is assigned after the controls are built. Handlers that run during
            // initialization would still see it unset.
            _core = core;
        }

        #endregion Constructor
        
        protected override void OnLoad(EventArgs e)
        {
        }

        #region EventHandler

        private void btnLogin_Click(object sender, EventArgs e)
        {
        }

        private void FormLogin_Load()
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }
        #endregion EventHandler

        #region Overrides

        protected override void Dispose(bool disposing)
        {
        }

        #endregion Overrides

        private void InitializeComponent()
        {
        }
    }
}
