using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.TradingTechnologies.Properties;

namespace ValbeZa.TradingTechnologies
{
    public partial class CtlTTParams : DatafeedConnectParamsControlBase
    {
        /// <summary>
        /// Every read returns a new, empty parameter set and any assigned value is dropped, so
        /// nothing typed into the panel reaches the connection.
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            get { return new DatafeedConnectParameters(); }
            set { }
        }
        /// <summary>
        /// Always reports the panel as valid, whatever the client ID and secret fields hold.
        /// </summary>
        public override bool CheckIsValid()
        {
            return true;
        }

        public void OnClosing(AccountConnection prevAccConn)
        {
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
        }

        /// <summary>
        /// Always null; the data feed manager passes this through as its default instrument filter.
        /// </summary>
        public static IInstrumentsFilter DefaultInstrumentsFilter
        {
            get { return null; }
        }
    }
}
