/*
 * Edits BrivaLio connection settings: a user name, a masked password and a quotes method chosen
 * from every GetQuotesMethod value. ConnectParameters converts between these designer controls and
 * a key-value parameter set. SetUpDefaults loads an account's saved set through the same setter,
 * and CheckIsValid requires a non-blank user name and a non-empty password.
 */
using ValbeZa.Plugins;
using ValbeZa.BrivaLio;
using Datafeed.WebSocket;
using System.Runtime.CompilerServices;

namespace BrivaLioConnectUi
{
    internal sealed partial class BrivaLioConnectParamsControl : DatafeedConnectParamsControlBase
    {
        private readonly BrivaLioDatafeedManager _datafeedManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrivaLioConnectParamsControl(BrivaLioDatafeedManager Datafeed)
        {
            _datafeedManager = Datafeed;
            InitializeComponent();
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The method is stored by its enum member name so that the setter's Enum.TryParse
                // can read it back.
                return new DatafeedConnectParameters
                {
                    { WebSocketDatafeed.UserNameKey, textBox1.Text },
                    { WebSocketDatafeed.PasswordKey, textBox2.Text },
                    { WebSocketDatafeed.QuotesMethodKey, GetQuotesMethodValue().ToString() }
                };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null set, which SetUpDefaults passes for a null connection, leaves every field
                // as it was.
                if (value == null)
                    return;
                textBox1.Text = value.GetAsString(WebSocketDatafeed.UserNameKey) ?? string.Empty;
                textBox2.Text = value.GetAsString(WebSocketDatafeed.PasswordKey) ?? string.Empty;
                GetQuotesMethod method;
                // A missing or unparsable method keeps the current combo selection instead of
                // resetting it.
                if (System.Enum.TryParse(value.GetAsString(WebSocketDatafeed.QuotesMethodKey), out method))
                    SetQuotesMethodValue(method);
            }
        }

        /// <summary>
        /// The entered settings are valid once a user name and a password are given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CheckIsValid()
        {
            // Only the user name is trimmed, so a name of two spaces counts as empty, yet a
            // one-space password passes.
            return textBox1.Text.Trim().Length > 0 && textBox2.Text.Length > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetUpDefaults(AccountConnection connection)
        {
            ConnectParameters = connection?.DatafeedParameters;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ShowFinishDisclaimer()
        {
            return true;
        }
    }
}
