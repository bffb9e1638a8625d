/*
 * A Windows Forms control for editing the connection settings of this datafeed. The
 * ConnectParameters getter packs the control values into a DatafeedConnectParameters dictionary
 * under "Bbg…" string keys and sets IsValid from the host and port checks. The setter reads a
 * dictionary back: host, port and trace level go through BloombergConnectParams, which fills in
 * defaults, while offline mode, logon attempts and OS user are read straight from the dictionary.
 * ApiTraceLevel follows the trace-level combo box through the SelectedIndexChanged handler wired
 * in InitializeComponent, and the setter also writes it directly. InitializeComponent must run
 * before any property is touched, because the properties read the child controls.
 */
using System;
using ValbeZa.Bloomberg;
using ValbeZa.Plugins;

namespace BloombergConnectParamsUi
{
    internal sealed partial class BloombergConnectParamsControl : DatafeedConnectParamsControlBase
    {
        private readonly BloombergDatafeedManager _datafeedManager;

        /// <summary>
        /// Starts as TraceLevel.Off, the enum's zero value, which matches the combo box's initial
        /// SelectedIndex of 0.
        /// </summary>
        private System.Diagnostics.TraceLevel ApiTraceLevel { set; get; }

        private string GetLogin()
        {
            return null;
        }

        private void SetLogin(string value)
        {
        }

        private string GetPassword()
        {
            return null;
        }

        private void SetPassword(string value)
        {
        }

        private string GetTokenPath()
        {
            return _botAuthTokenPath.Text;
        }

        private void SetTokenPath(string value)
        {
            _botAuthTokenPath.Text = value;
        }

        private string ServerHost
        {
            get => _serviceAddressTextBox.Text;
            set => _serviceAddressTextBox.Text = value;
        }
        private string ServerPort
        {
            get => _servicePortTextBox.Text;
            set => _servicePortTextBox.Text = value;
        }

        public BloombergConnectParamsControl(BloombergDatafeedManager datafeedManager)
        {
            _datafeedManager = datafeedManager;
            // Creates the child controls. ServerHost, ServerPort and the other accessors
            // dereference them, so any use before this line throws NullReferenceException.
            InitializeComponent();
        }

        protected override void OnFirstTimeShow(EventArgs e)
        {
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                // Every value is stored as a string. For example, a checked offline box gives
                // "True" and the default logon count of 3 gives "3". The setter parses these same
                // forms back.
                var cp = new DatafeedConnectParameters
                {
                    IsValid = IsConnectionSettingsValid(),
                    Params =
                    {
                        {
                            "BbgHost",
                            ServerHost
                        },
                        {
                            "BbgPort",
                            ServerPort
                        },
                        {
                            "BbgOfflineMode",
                            _offlineMode.Checked.ToString()
                        },
                        {
                            "BbgLogonAttempts",
                            _logonAttemps.Value.ToString()
                        },
                        {
                            "BbgApiTraceLevel",
                            ApiTraceLevel.ToString()
                        },
                        {
                            "BbgOsUser",
                            _osUsername.Text
                        },
                    }
                };
                return cp;
            }
            set
            {
                var parameters = new BloombergConnectionSettings.BloombergConnectParams(value);
                ServerHost = parameters.ServerHost;
                // BloombergConnectParams returns 8194 when the port is missing or out of range, so
                // the text box always receives a number.
                ServerPort = parameters.ServerPort.ToString();
                // Gives "Off" when the key is absent. A stored string that is neither a TraceLevel
                // name nor a number makes Enum.Parse throw ArgumentException.
                ApiTraceLevel = (System.Diagnostics.TraceLevel)Enum.Parse(typeof(System.Diagnostics.TraceLevel), parameters.ApiTraceLevel);
                // Changing the selection can raise SelectedIndexChanged, which writes the same
                // value back into ApiTraceLevel.
                _bloombergApiTraceLevel.SelectedItem = ApiTraceLevel;
                object text;
                // The comparison is case-sensitive and matches only bool.TrueString, "True". A
                // null dictionary, a missing key or "true" all leave the box unchecked.
                _offlineMode.Checked = value != null && value.TryGetValue("BbgOfflineMode", out text) && text as string == bool.TrueString;
                int attempts;
                // If the key is absent or not an integer, the control keeps its current value, 3
                // unless changed. A parsed value below the minimum of 1, such as "0", makes
                // NumericUpDown.Value throw ArgumentOutOfRangeException.
                if (value != null && value.TryGetValue("BbgLogonAttempts", out text) && int.TryParse(text as string, out attempts))
                    _logonAttemps.Value = attempts;
                // A missing key or a non-string value clears the field.
                _osUsername.Text = value != null && value.TryGetValue("BbgOsUser", out text) ? text as string ?? string.Empty : string.Empty;
            }
        }

        public override bool CheckIsValid()
        {
            var result = IsConnectionSettingsValid();
            return result;
        }
        
        private bool IsConnectionSettingsValid()
        {
            // Only host and port are wrapped, so validity depends on them alone. For example, host
            // "  " fails, and so does port "70000".
            var parameters = new BloombergConnectionSettings.BloombergConnectParams(new DatafeedConnectParameters { { "BbgHost", ServerHost }, { "BbgPort", ServerPort } });
            return parameters.IsServerHostValid() && parameters.IsServerPortValid();
        }
        public override void SetUpDefaults(AccountConnection accountConnection)
        {
            ServerHost = "localhost";
            ServerPort = "8194";
            _osUsername.Text = Environment.UserName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns the ToolTip created in InitializeComponent, so disposing the
                // container releases it.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
