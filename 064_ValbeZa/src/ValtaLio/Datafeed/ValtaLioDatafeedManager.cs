using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.ValtaLio;

namespace ValtaLio.Datafeed
{
    /// <summary>The ValtaLio plug-in: creates the broker's datafeed and its connect panel.</summary>
    public sealed class ValtaLioDatafeedManager : DatafeedManagerBase
    {
        private static readonly Guid ManagerId = new Guid("6F0B3C52-0E1D-4C8B-9C5A-3A7D2E64B1F4");

        public override Guid Id => ManagerId;

        public override string Name => "ValtaLio";

        public override string Description => "ValtaLio broker: quotes, history, orders and positions";

        public override bool IsBroker => true;

        public override bool IsDatafeedProvider => true;

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new ValtaLioDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new ValtaLioConnectParamsControl();
        }
    }

    /// <summary>The connect panel: login, password, account type and the trading server's address.</summary>
    public sealed class ValtaLioConnectParamsControl : DatafeedConnectParamsControlBase
    {
        private readonly AlroniaTextBox textBoxUser = new AlroniaTextBox();
        private readonly AlroniaTextBox textBoxPassword = new AlroniaTextBox { PasswordChar = '*' };
        private readonly AlroniaComboBox comboBoxAccountType = new AlroniaComboBox();
        private readonly AlroniaTextBox textBoxServer = new AlroniaTextBox();

        public ValtaLioConnectParamsControl()
        {
            int top = 14;
            foreach (var row in new Tuple<string, Control>[] {
                Tuple.Create("User", (Control)textBoxUser), Tuple.Create("Password", (Control)textBoxPassword),
                Tuple.Create("Account type", (Control)comboBoxAccountType), Tuple.Create("Server", (Control)textBoxServer) })
            {
                Controls.Add(new Label { Text = row.Item1, Location = new Point(16, top), Size = new Size(169, 23), TextAlign = ContentAlignment.MiddleLeft });
                row.Item2.Location = new Point(190, top);
                row.Item2.Size = new Size(224, 23);
                Controls.Add(row.Item2);
                top += 34;
            }
            foreach (FwAccountType type in Enum.GetValues(typeof(FwAccountType)))
                comboBoxAccountType.Items.Add(type);
            comboBoxAccountType.SelectedItem = FwAccountType.Demo;
            textBoxServer.Text = ValtaLioDatafeed.DefaultServer;
            Size = new Size(430, top + 10);
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                return new DatafeedConnectParameters
                {
                    { ValtaLioDatafeed.UserParameter, textBoxUser.Text.Trim() },
                    { ValtaLioDatafeed.PasswordParameter, textBoxPassword.Text },
                    { ValtaLioDatafeed.AccountTypeParameter, comboBoxAccountType.SelectedItem?.ToString() },
                    { ValtaLioDatafeed.ServerParameter, textBoxServer.Text.Trim() },
                };
            }
            set
            {
                if (value == null)
                    return;
                object entry;
                if (value.TryGetValue(ValtaLioDatafeed.UserParameter, out entry))
                    textBoxUser.Text = entry as string ?? string.Empty;
                if (value.TryGetValue(ValtaLioDatafeed.PasswordParameter, out entry))
                    textBoxPassword.Text = entry as string ?? string.Empty;
                if (value.TryGetValue(ValtaLioDatafeed.AccountTypeParameter, out entry) && Enum.TryParse(entry as string, out FwAccountType type))
                    comboBoxAccountType.SelectedItem = type;
                if (value.TryGetValue(ValtaLioDatafeed.ServerParameter, out entry) && !string.IsNullOrEmpty(entry as string))
                    textBoxServer.Text = (string)entry;
            }
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
            ConnectParameters = connection?.DatafeedParameters;
        }

        public override bool CheckIsValid()
        {
            return textBoxUser.Text.Trim().Length > 0 && textBoxPassword.Text.Length > 0;
        }
    }
}
