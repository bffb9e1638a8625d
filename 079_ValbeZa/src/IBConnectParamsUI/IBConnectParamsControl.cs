using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.IBDatafeed;
using ValbeZa.Plugins;

namespace IBConnectParamsUI
{
    /// <summary>
    /// The connection dialog's panel for the TWS / Gateway connection: the gateway's host, its API
    /// port and the client id, and the paper or live trading mode.
    /// </summary>
    internal class IBConnectParamsControl : DatafeedConnectParamsControlBase
    {
        public const string HostParameter = "Host";
        public const string PortParameter = "Port";
        public const string ClientIdParameter = "ClientId";
        public const string TradingModeParameter = "TradingMode";
        private readonly NTextBox hostBox = new NTextBox { Location = new System.Drawing.Point(160, 12), Size = new System.Drawing.Size(200, 23), Text = "127.0.0.1" };
        private readonly NTextBox portBox = new NTextBox { Location = new System.Drawing.Point(160, 44), Size = new System.Drawing.Size(200, 23), Text = "7497" };
        private readonly NTextBox clientIdBox = new NTextBox { Location = new System.Drawing.Point(160, 76), Size = new System.Drawing.Size(200, 23), Text = "1" };
        private readonly ComboBox modeBox = new ComboBox { Location = new System.Drawing.Point(160, 108), Size = new System.Drawing.Size(200, 23), DropDownStyle = ComboBoxStyle.DropDownList };
        private DatafeedConnectParameters otherParameters = new DatafeedConnectParameters();

        public IBConnectParamsControl()
        {
            modeBox.Items.AddRange(new object[] { TradingMode.Paper, TradingMode.Live });
            modeBox.SelectedIndex = 0;
            var labels = new[] { "Host", "Port", "Client ID", "Trading mode" };
            for (var i = 0; i < labels.Length; i++)
                Controls.Add(new Label { Location = new System.Drawing.Point(12, 12 + 32 * i), Size = new System.Drawing.Size(140, 23), Text = labels[i] });
            Controls.AddRange(new Control[] { hostBox, portBox, clientIdBox, modeBox });
            Name = "CtlIBParams";
            Size = new System.Drawing.Size(380, 150);
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                var parameters = new DatafeedConnectParameters();
                foreach (var other in otherParameters)
                    parameters[other.Key] = other.Value;
                parameters[HostParameter] = hostBox.Text.Trim();
                parameters[PortParameter] = portBox.Text.Trim();
                parameters[ClientIdParameter] = clientIdBox.Text.Trim();
                parameters[TradingModeParameter] = modeBox.SelectedItem.ToString();
                return parameters;
            }
            set
            {
                otherParameters = new DatafeedConnectParameters();
                if (value == null)
                    return;
                foreach (var parameter in value)
                {
                    var text = parameter.Value as string ?? string.Empty;
                    switch (parameter.Key as string)
                    {
                        case HostParameter: hostBox.Text = text; break;
                        case PortParameter: portBox.Text = text; break;
                        case ClientIdParameter: clientIdBox.Text = text; break;
                        case TradingModeParameter: modeBox.SelectedItem = text == TradingMode.Live.ToString() ? TradingMode.Live : TradingMode.Paper; break;
                        default: otherParameters[parameter.Key] = parameter.Value; break;
                    }
                }
            }
        }

        /// <summary>The port and the client id are whole numbers.</summary>
        public override bool CheckIsValid()
        {
            int number;
            return !string.IsNullOrWhiteSpace(hostBox.Text) && int.TryParse(portBox.Text, out number) && int.TryParse(clientIdBox.Text, out number);
        }
    }
}
