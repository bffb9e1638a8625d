/*
 * Lets a user enter an activation key and check it against the licence. On load the box is filled
 * from the validator's stored key. Login writes the trimmed key to the system registry, disables
 * the button and starts the core's async licence check. When that task ends, the result text is
 * set on the UI thread, and an online-activated licence closes the host as if Close were pressed.
 * Close and Cancel both go through CloseHost, with true and false.
 */
using System;
using System.ComponentModel;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Properties;
using ValbeZa.Plugins.TelteNor;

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
        private System.Windows.Forms.Label lblResult;

        /// <summary>
        /// The registry value the licence validator reads the user's activation key from.
        /// </summary>
        private const string ActivationKeyValueName = "ActivationKey";

        #endregion Members

        #region Constructor

        public CtlValbeZaLogin(ICore core, bool showCancel)
        {
            if (core == null)
                throw new ArgumentNullException("core");
            InitializeComponent();
            
            // Only Cancel depends on the caller; Login and Close keep their default visibility.
            btnCancel.Visible = showCancel;
            _core = core;
        }

        #endregion Constructor
        
        /// <summary>
        /// The key is filled in after the base load handling rather than in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FormLogin_Load();
        }

        #region EventHandler

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The key is kept where the licence validator reads it; the core's licence step then
            // logs the main-service session in with it.
            _core.SystemRegistry.SetValueInDefaultDir(ActivationKeyValueName, txtLogin.Text.Trim());
            // Disabled so a second check cannot start while one runs. The continuation re-enables
            // it whether the task succeeded or faulted, because ContinueWith is used without
            // options.
            btnLogin.Enabled = false;
            // The continuation may run off the UI thread, so BeginInvoke moves the label and
            // button updates onto the control's thread.
            _core.CheckLicenseAsync().ContinueWith(task => BeginInvoke(new Action(() =>
            {
                btnLogin.Enabled = true;
                LastMessage = GetLoginResultMessage();
                lblResult.Text = LastMessage;
                if (_core.LicenseValidator != null && _core.LicenseValidator.IsLicenseOnlineActivated)
                    btnClose.PerformClick();
            })));
        }

        /// <summary>
        /// The outcome of the last login, as the main service gave it.
        /// </summary>
        internal string LastMessage { get; private set; }

        /// <summary>
        /// Order matters: an online-activated licence wins over any connection status. Otherwise
        /// the TelteNor status decides, and a missing TelteNor counts as Disconnected. For example,
        /// a null TelteNor falls to the default branch and gives the server-unreachable text, as
        /// does any status other than UserNotFound and LoginFailure.
        /// </summary>
        private string GetLoginResultMessage()
        {
            if (_core.LicenseValidator != null && _core.LicenseValidator.IsLicenseOnlineActivated)
                return Resources.FrmMainHost_msg22;

            switch (_core.TelteNor == null ? TelteNorConnectionStatus.Disconnected : _core.TelteNor.ConnectionStatus)
            {
                case TelteNorConnectionStatus.UserNotFound:
                    return Resources.FrmMainHost_msg25;
                case TelteNorConnectionStatus.LoginFailure:
                    return Resources.FrmMainHost_msg29;
                default:
                    return Resources.Str_CtlValbeZaLogin_ServerUnreachable;
            }
        }

        private void FormLogin_Load()
        {
            // A missing validator or key leaves an empty box rather than null.
            txtLogin.Text = _core.LicenseValidator?.ActivationKey ?? string.Empty;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseHost(true);
        }

        /// <summary>
        /// A window host receives result as its DialogResult. Any other host is just closed, so
        /// result is not passed on, and with no host nothing happens.
        /// </summary>
        private void CloseHost(bool result)
        {
            if (WindowControlHost != null)
                WindowControlHost.DialogResult = result;
            else
                ControlHost?.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseHost(false);
        }
        #endregion EventHandler

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Overrides

        /// <summary>
        /// Builds a fixed 385 by 130 layout. The key box sits right of its label, the result label
        /// below it, and the three buttons in one row at y 95, each wired to its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var lblLogin = new System.Windows.Forms.Label { Text = "Activation key", AutoSize = true, Location = new System.Drawing.Point(12, 15) };
            txtLogin = new NTextBox { Location = new System.Drawing.Point(110, 12), Width = 260, Name = "txtLogin" };
            lblResult = new System.Windows.Forms.Label { Location = new System.Drawing.Point(12, 45), Size = new System.Drawing.Size(358, 40), Name = "lblResult" };
            btnLogin = new NButton { Text = Resources.FrmMainHost_Login, Location = new System.Drawing.Point(134, 95), Name = "btnLogin" };
            btnCancel = new NButton { Text = "Cancel", Location = new System.Drawing.Point(215, 95), Name = "btnCancel" };
            btnClose = new NButton { Text = "Close", Location = new System.Drawing.Point(296, 95), Name = "btnClose" };
            btnLogin.Click += btnLogin_Click;
            btnCancel.Click += btnCancel_Click;
            btnClose.Click += btnClose_Click;
            Controls.AddRange(new System.Windows.Forms.Control[] { lblLogin, txtLogin, lblResult, btnLogin, btnCancel, btnClose });
            Size = new System.Drawing.Size(385, 130);
            Text = Resources.FrmMainHost_Login;
        }
    }
}
