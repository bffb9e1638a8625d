using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Exceptions;
using ValbeZa.ZendaRia.Properties;
using ValbeZa.ZendaRia.ZendaRiaServices.Impl;

namespace ValbeZa.ZendaRia.Controls
{
    /// <summary>
    /// The sign-in window of the login request: the user's e-mail and password go to the service's
    /// sign-in; a refusal shows the service's reason and the window stays open. Token holds what the
    /// service gave, null when the user cancels.
    /// </summary>
    internal sealed class ZendaRiaLoginWindow : Form
    {
        private readonly ZendaRiaApiAuthenticator _authenticator;
        private readonly TextBox _email = new TextBox { Width = 260 };
        private readonly TextBox _password = new TextBox { Width = 260, PasswordChar = '*' };
        private readonly Label _message = new Label { AutoSize = true, ForeColor = Color.DarkRed, MaximumSize = new Size(360, 0) };
        private readonly Button _signIn = new Button { Text = "Sign in", AutoSize = true };
        private readonly Button _cancel = new Button { Text = Properties.Resources.Str_Cancel, AutoSize = true, DialogResult = DialogResult.Cancel };

        public ZendaRiaLoginWindow(ZendaRiaApiAuthenticator authenticator, YardsLoginData loginData)
        {
            _authenticator = authenticator;
            Text = Properties.Resources.Str_CtlWebLogin_LoginWindowTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _email.Text = loginData?.Email;
            _password.Text = loginData?.PredefinedPassword;

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            layout.Controls.Add(new Label { Text = "E-mail", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(_email, 1, 0);
            layout.Controls.Add(new Label { Text = "Password", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(_password, 1, 1);
            layout.Controls.Add(_message, 0, 2);
            layout.SetColumnSpan(_message, 2);
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(_cancel);
            buttons.Controls.Add(_signIn);
            layout.Controls.Add(buttons, 0, 3);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = _signIn;
            CancelButton = _cancel;
            _signIn.Click += OnSignInClick;
        }

        public string Token { get; private set; }

        private async void OnSignInClick(object sender, EventArgs e)
        {
            _signIn.Enabled = false;
            _message.Text = string.Empty;
            try
            {
                Token = await _authenticator.SignInAsync(new YardsLoginData(_email.Text.Trim(), _password.Text));
                DialogResult = DialogResult.OK;
            }
            catch (ZendaRiaException ex)
            {
                _message.Text = Properties.Resources.Str_GuiHandler_ZendaRiaAuthenticationFailed_Exception_Message + Environment.NewLine + ex.Message;
            }
            finally
            {
                _signIn.Enabled = true;
            }
        }
    }
}
