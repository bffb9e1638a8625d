using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.Controls
{
    public sealed partial class CtlZendaRiaLoginStatus
    {
        /// <summary>
        /// Tells whether the panel shows a signed-in user.
        /// </summary>
        public bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Sets the panel up for the community manager; inside a settings page the page's own group box frames it.
        /// </summary>
        public void Init(IZendaRiaManager manager, bool isGuiSettings)
        {
            gbAccount.Text = isGuiSettings ? string.Empty : GroupBoxDisplayText;
        }

        /// <summary>
        /// Tells every open login-status panel that a sign-in or sign-out was answered, so each shows it again.
        /// </summary>
        internal static void RaiseLoginStatusChanged()
        {
            LoginStatusChanged?.Invoke(null, true);
        }

        private Task BackgroundMethod(bool showLoading, Func<Task> method)
        {
            return PerformOperationAsync(() => Task.Run(method), showLoading);
        }

        private void OnGuiThread(Action action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        private void OnWorkerUiThread(Action action)
        {
            OnGuiThread(action);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gbAccount = new NGroupBox();
            lblNotSignedIn = new LinkLabel();
            lblName = new Label();
            pictureBox1 = new PictureBox();
            btnLogin = new NButton();
            btnLogout = new NButton();
            linklabelcreateacc = new AlroniaLinkLabel();
            gbAccount.SuspendLayout();
            SuspendLayout();
            pictureBox1.Location = new Point(8, 20);
            pictureBox1.Size = new Size(40, 40);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.Visible = false;
            lblName.AutoSize = true;
            lblName.Location = new Point(56, 22);
            lblName.Visible = false;
            lblNotSignedIn.AutoSize = true;
            lblNotSignedIn.Location = new Point(8, 22);
            lblNotSignedIn.Text = "You are not signed in.";
            btnLogin.Location = new Point(8, 44);
            btnLogin.Size = new Size(90, 24);
            btnLogin.Text = "Sign in";
            btnLogin.Click += LoginClick;
            btnLogout.Location = new Point(56, 44);
            btnLogout.Size = new Size(90, 24);
            btnLogout.Text = "Sign out";
            btnLogout.Visible = false;
            btnLogout.Click += LogoutClicked;
            linklabelcreateacc.AutoSize = true;
            linklabelcreateacc.Location = new Point(110, 49);
            linklabelcreateacc.Text = "Create an account";
            linklabelcreateacc.LinkClicked += lblNotSignedIn_LinkClicked;
            gbAccount.Controls.AddRange(new Control[] { pictureBox1, lblName, lblNotSignedIn, btnLogin, btnLogout, linklabelcreateacc });
            gbAccount.Dock = DockStyle.Fill;
            gbAccount.Text = "Account";
            Controls.Add(gbAccount);
            Name = "CtlZendaRiaLoginStatus";
            Size = new Size(300, 80);
            gbAccount.ResumeLayout(false);
            gbAccount.PerformLayout();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// The community manager the login-status panel shows: the running core's.
    /// </summary>
    internal static class ZendaRiaManager
    {
        public static IZendaRiaManager Singleton => ValbeZa.Plugins.Core.Instance?.ZendaRiaManager;
    }

    /// <summary>
    /// Sign-in and sign-out through the community manager, for the login-status panel.
    /// </summary>
    internal static class HelperEx
    {
        /// <summary>
        /// Tells whether the community plug-in is loaded.
        /// </summary>
        public static bool IsClassLoaded => ZendaRiaManager.Singleton != null;

        /// <summary>
        /// Opens the sign-in window; the handler hears its answer. False when there is no community plug-in.
        /// </summary>
        public static async Task<bool> OpefenneTiasYardLogin(EventHandler onAuthenticationResponse)
        {
            var manager = ZendaRiaManager.Singleton;
            if (manager == null)
                return false;
            manager.OnAuthenticationResponse -= onAuthenticationResponse;
            manager.OnAuthenticationResponse += onAuthenticationResponse;
            await manager.ForceUserToSignIn();
            return true;
        }

        /// <summary>
        /// Shows the sign-in's answer on every open login-status panel.
        /// </summary>
        public static void OpenLogin()
        {
            CtlZendaRiaLoginStatus.RaiseLoginStatusChanged();
        }

        /// <summary>
        /// Signs the user out.
        /// </summary>
        public static async Task OpenLogout()
        {
            var manager = ZendaRiaManager.Singleton;
            if (manager != null)
                await manager.SignOutAsync();
        }
    }
}
