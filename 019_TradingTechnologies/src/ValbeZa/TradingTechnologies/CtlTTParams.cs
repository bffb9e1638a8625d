/*
 * Edits the connection settings for the Trading Technologies datafeed: a client ID, a client
 * secret and two account-kind check boxes. The ConnectParameters getter packs these controls into
 * a parameter dictionary keyed by TTDatafeed's parameter names, and its setter unpacks such a
 * dictionary back into the controls. CheckIsValid judges the same controls, and SetUpDefaults
 * turns on paper trading.
 */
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
        /// The client ID and secret the wrapper logs in with, and which account kinds are used.
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            // The ID is trimmed but the secret is kept exactly as typed, so spaces inside or
            // around the secret are part of it.
            get => new DatafeedConnectParameters
            {
                { TTDatafeed.ClientIdParameter, txtClientID.Text.Trim() },
                { TTDatafeed.ClientSecretParameter, txtClientSecret.Text },
                { TTDatafeed.UseLiveAccountParameter, chkUseLiveAccount2.Checked },
                { TTDatafeed.UsePaperTradeParameter, chkUsePaperTrade.Checked }
            };
            set
            {
                // A null value leaves every control as it was.
                if (value == null)
                {
                    return;
                }
                object id, secret, live, paper;
                // A missing key gives empty text, while a value that is not a string reaches the
                // text box as null.
                txtClientID.Text = value.TryGetValue(TTDatafeed.ClientIdParameter, out id) ? id as string : string.Empty;
                txtClientSecret.Text = value.TryGetValue(TTDatafeed.ClientSecretParameter, out secret) ? secret as string : string.Empty;
                // Live is checked only when the stored value is boolean true.
                chkUseLiveAccount2.Checked = value.TryGetValue(TTDatafeed.UseLiveAccountParameter, out live) && true.Equals(live);
                // Paper is checked when the key is absent or holds true, so a parameter set
                // without this key turns paper trading on.
                chkUsePaperTrade.Checked = !value.TryGetValue(TTDatafeed.UsePaperTradeParameter, out paper) || true.Equals(paper);
            }
        }

        /// <summary>
        /// A client ID and a secret are needed, and at least one account kind.
        /// </summary>
        public override bool CheckIsValid()
        {
            // Example: an ID of "  " trims to empty and fails, while a secret of " " passes.
            return txtClientID.Text.Trim().Length > 0 && txtClientSecret.Text.Length > 0
                && (chkUseLiveAccount2.Checked || chkUsePaperTrade.Checked);
        }

        public void OnClosing(AccountConnection prevAccConn)
        {
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
            // Only the paper box is set; the other controls keep their values.
            chkUsePaperTrade.Checked = true;
        }

        public static IInstrumentsFilter DefaultInstrumentsFilter
        {
            get { return null; }
        }
    }
}
