using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.MDSAPIWrapper
{
    /// <summary>The TeleTrader plug-in: creates the MDS datafeed and its connect panel.</summary>
    public sealed class TeleTraderDatafeedManager : DatafeedManagerBase
    {
        public override Guid Id => DatafeedsHelper.TeleTraderId;

        public override string Name => "TeleTrader";

        public override string Description => "TeleTrader market data: quotes, depth, time and sales, bars and ticks history";

        public override bool IsDatafeedProvider => true;

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new TeleTrader(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new TeleTraderConnectParamsControl();
        }
    }

    /// <summary>The connect panel: the market-data server (empty: the TeleTrader servers) and its port.</summary>
    public sealed class TeleTraderConnectParamsControl : DatafeedConnectParamsControlBase
    {
        private readonly AlroniaTextBox textBoxServer = new AlroniaTextBox();
        private readonly AlroniaTextBox textBoxPort = new AlroniaTextBox();

        public TeleTraderConnectParamsControl()
        {
            Controls.Add(new Label { Text = "Server (empty: TeleTrader servers)", Location = new Point(16, 14), Size = new Size(169, 31), TextAlign = ContentAlignment.MiddleLeft });
            textBoxServer.Location = new Point(190, 14);
            textBoxServer.Size = new Size(224, 23);
            Controls.Add(textBoxServer);
            Controls.Add(new Label { Text = "Port", Location = new Point(16, 52), Size = new Size(169, 23), TextAlign = ContentAlignment.MiddleLeft });
            textBoxPort.Location = new Point(190, 52);
            textBoxPort.Size = new Size(80, 23);
            textBoxPort.Text = MdsApiHelper.MdsDataComponent.DefaultPort.ToString();
            Controls.Add(textBoxPort);
            Size = new Size(430, 90);
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                return new DatafeedConnectParameters
                {
                    { TeleTrader.ServerParameter, textBoxServer.Text.Trim() },
                    { TeleTrader.PortParameter, textBoxPort.Text.Trim() },
                };
            }
            set
            {
                if (value == null)
                    return;
                object entry;
                if (value.TryGetValue(TeleTrader.ServerParameter, out entry))
                    textBoxServer.Text = entry as string ?? string.Empty;
                if (value.TryGetValue(TeleTrader.PortParameter, out entry) && !string.IsNullOrEmpty(entry as string))
                    textBoxPort.Text = (string)entry;
            }
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
            ConnectParameters = connection?.DatafeedParameters;
        }

        public override bool CheckIsValid()
        {
            return ushort.TryParse(textBoxPort.Text.Trim(), out ushort port) && port > 0;
        }
    }
}
