using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA {
    /// <summary>
    /// The connection dialog's panel for the QUAREVIA feeds: the gateway's web-socket address (one of
    /// the datafeed's servers, or any other), the user name, password and private label it logs on with.
    /// </summary>
    public class QUAREVIAConnectParamsControl : DatafeedConnectParamsControlBase {
        private readonly ComboBox serverBox = new ComboBox { Dock = DockStyle.Fill };
        private readonly TextBox userBox = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox passwordBox = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly TextBox privateLabelBox = new TextBox { Dock = DockStyle.Fill };

        public QUAREVIAConnectParamsControl() {
            serverBox.Items.AddRange(QUAREVIADatafeed.Servers);
            var table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 112, ColumnCount = 2, RowCount = 4 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Server address", serverBox);
            AddRow(table, "User name", userBox);
            AddRow(table, "Password", passwordBox);
            AddRow(table, "Private label", privateLabelBox);
            Controls.Add(table);
            Size = new System.Drawing.Size(380, 120);
        }

        private static void AddRow(TableLayoutPanel table, String label, Control box) {
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
            table.Controls.Add(new Label { Text = label, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            table.Controls.Add(box);
        }

        public override DatafeedConnectParameters ConnectParameters {
            get {
                return new DatafeedConnectParameters {
                    { QUAREVIADatafeed.ServerParameter, serverBox.Text.Trim() },
                    { QUAREVIADatafeed.UserNameParameter, userBox.Text.Trim() },
                    { QUAREVIADatafeed.PasswordParameter, passwordBox.Text },
                    { QUAREVIADatafeed.PrivateLabelParameter, privateLabelBox.Text.Trim() },
                };
            }
            set {
                object v;
                Func<String, String> text = key => value != null && value.TryGetValue(key, out v) ? v as String : null;
                serverBox.Text = text(QUAREVIADatafeed.ServerParameter) ?? QUAREVIADatafeed.Servers[0];
                userBox.Text = text(QUAREVIADatafeed.UserNameParameter) ?? String.Empty;
                passwordBox.Text = text(QUAREVIADatafeed.PasswordParameter) ?? String.Empty;
                privateLabelBox.Text = text(QUAREVIADatafeed.PrivateLabelParameter) ?? String.Empty;
            }
        }

        public override Boolean CheckIsValid() {
            return Uri.IsWellFormedUriString(serverBox.Text.Trim(), UriKind.Absolute) && userBox.Text.Trim().Length > 0;
        }

        public override void SetUpDefaults(AccountConnection accountConnection) {
            ConnectParameters = accountConnection?.DatafeedParameters;
        }
    }
}
