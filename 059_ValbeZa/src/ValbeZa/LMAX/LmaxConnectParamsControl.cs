using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.LMAX
{
    /// <summary>The connection's account, password and demo/live choice; the feed speaks the client library's API.</summary>
    internal sealed class LmaxConnectParamsControl : DatafeedConnectParamsControlBase
    {
        private readonly TextBox _account = new TextBox { Left = 110, Top = 10, Width = 200 };
        private readonly TextBox _password = new TextBox { Left = 110, Top = 40, Width = 200, UseSystemPasswordChar = true };
        private readonly CheckBox _demo = new CheckBox { Left = 110, Top = 70, Width = 200, Text = "Demo account", Checked = true };

        public LmaxConnectParamsControl()
        {
            Controls.Add(new Label { Left = 10, Top = 13, Width = 95, Text = "Account:" });
            Controls.Add(_account);
            Controls.Add(new Label { Left = 10, Top = 43, Width = 95, Text = "Password:" });
            Controls.Add(_password);
            Controls.Add(_demo);
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                return new DatafeedConnectParameters
                {
                    { DfParameterName.Account, _account.Text },
                    { DfParameterName.Password, _password.Text },
                    { DfParameterName.IsDemo, _demo.Checked.ToString() },
                    { DfParameterName.ApiType, ((int)DfParameterValue.ApiType.NetApi).ToString() },
                    { DfParameterName.Transport, ((int)SessionTransport.Http).ToString() },
                };
            }
            set
            {
                if (value == null) return;
                _account.Text = value.GetAsString(DfParameterName.Account) ?? string.Empty;
                _password.Text = value.GetAsString(DfParameterName.Password) ?? string.Empty;
                _demo.Checked = value.GetAsString(DfParameterName.IsDemo) != bool.FalseString;
            }
        }

        public override bool CheckIsValid() => !string.IsNullOrWhiteSpace(_account.Text);

        public override void SetUpDefaults(AccountConnection connection)
        {
            ConnectParameters = connection?.DatafeedParameters;
        }
    }
}
