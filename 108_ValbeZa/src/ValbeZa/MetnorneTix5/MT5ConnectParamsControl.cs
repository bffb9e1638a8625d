/*
 * Connection settings panel for the terminal datafeed: a host box and two port boxes laid out in a
 * table, with a red error line beneath them. ConnectParameters reads the boxes into a parameter
 * set and turns invalid ports into 0; when it is set, it writes incoming values back only where
 * they are present and positive. SetUpDefaults blanks the host and fills in the default ports.
 * CheckIsValid tests both ports with ParsePort, the same parser the getter uses. The constructor
 * must build the components before it fills the hidden location list.
 */
using AccountModels;
using MetnorneTixSettings;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
namespace ValbeZa.MetnorneTix5
{
    public class MT5ConnectParamsControl : DatafeedConnectParamsControlBase
    {
        /// <summary>
        /// Taken from SettingKeys.GetTerminalPath, which returns null.
        /// </summary>
        private readonly string defaultHost;
        /// <summary>
        /// Set to 15555 by the constructor; SetUpDefaults writes it into the expert port box.
        /// </summary>
        private readonly int defaultExpertPort;
        /// <summary>
        /// Set to 15556 by the constructor; SetUpDefaults writes it into the service port box.
        /// </summary>
        private readonly int defaultServicePort;
        private readonly string defaultMT5Location;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose when disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private ValbeZa.Controls.AlroniaButton button1;
        /// <summary>
        /// Red line docked at the top; CheckIsValid writes the first port error here and reads
        /// validity back from it.
        /// </summary>
        private System.Windows.Forms.Label errorLabel;
        private ValbeZa.Controls.AlroniaTextBox accountTextBox;
        private System.Windows.Forms.CheckBox accountCheckBox;
        /// <summary>
        /// Hidden list that the constructor fills with every given terminal location.
        /// </summary>
        private ValbeZa.Controls.AlroniaComboBox locationComboBox;
        private System.Windows.Forms.Label label2;
        private ValbeZa.Controls.AlroniaComboBox accountComboBox;
        private System.Windows.Forms.Label label3;
        private ValbeZa.Controls.AlroniaTextBox hostTextBox;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private ValbeZa.Controls.AlroniaTextBox servicePortTextBox;
        private ValbeZa.Controls.AlroniaTextBox expertPortTextBox;
        private ValbeZa.Controls.AlroniaTextBox passwordTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label7;
        private ValbeZa.Controls.AlroniaComboBox terminalComboBox;
        private ValbeZa.Controls.AlroniaButton button2;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private ValbeZa.Controls.AlroniaRadioButton radioButton1;
        private ValbeZa.Controls.AlroniaRadioButton radioButton2;
        private ValbeZa.Controls.AlroniaRadioButton radioButton3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private ValbeZa.Controls.AlroniaCheckBox agenaCheckBox1;
        private ValbeZa.Controls.AlroniaCheckBox agenaCheckBox2;
        private ValbeZa.Controls.AlroniaCheckBox agenaCheckBox3;

        /// <summary>
        ///     Default Data Feed Terminal server
        /// </summary>
        public string DefaultHost
        {
            get { return defaultHost; }
        }

        /// <summary>
        ///     Default Data Feed Port
        /// </summary>
        public int DefaultExpertPort
        {
            get { return defaultExpertPort; }
        }

        /// <summary>
        ///     Default Data Feed Port
        /// </summary>
        public int DefaultServicePort
        {
            get { return defaultServicePort; }
        }

        public string DefaultMT5Location
        {
            get { return defaultMT5Location; }
        }

        public MT5ConnectParamsControl(string defaultHost, int defaultExpertPort, int defaultServicePort,
                     string[] mt5Locations,
                     string[] mt5Accounts)
        {
            this.defaultHost = SettingKeys.GetTerminalPath();
            this.defaultExpertPort = 15555;
            this.defaultServicePort = 15556;
            // Must run before the loop below, because the loop adds to locationComboBox, which
            // InitializeComponent creates.
            this.InitializeComponent();
            // The always-true filter copies every location; a null array makes Where throw
            // ArgumentNullException.
            string[] source = mt5Locations.Where<string>((string location) => true).ToArray();
            foreach (string item in source)
            {
                this.locationComboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// The terminal's host and the expert's and the connector service's ports, as the datafeed reads them.
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                // The host is trimmed and the ports go through ParsePort, so " 8080 " gives 8080,
                // while "70000" or an empty box gives 0.
                return new DatafeedConnectParameters {
                    { MT5Constants.HostParamKey, hostTextBox.Text.Trim() },
                    { MT5Constants.ExpertPortParamKey, ParsePort(expertPortTextBox.Text) },
                    { MT5Constants.TelteNorPortParamKey, ParsePort(servicePortTextBox.Text) }
                };
            }
            set
            {
                // A null value or a null host entry keeps the box's current text.
                hostTextBox.Text = value?.GetAsString(MT5Constants.HostParamKey) ?? hostTextBox.Text;
                int expertPort = value?.GetAsInt32(MT5Constants.ExpertPortParamKey) ?? 0;
                int servicePort = value?.GetAsInt32(MT5Constants.TelteNorPortParamKey) ?? 0;
                // Missing, null or non-positive ports leave the boxes unchanged, so a port of 0 is
                // never written back.
                if (expertPort > 0)
                    expertPortTextBox.Text = expertPort.ToString();
                if (servicePort > 0)
                    servicePortTextBox.Text = servicePort.ToString();
            }
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
            hostTextBox.Text = string.Empty;
            // The host starts empty; the ports get 15555 and 15556 through the default properties.
            expertPortTextBox.Text = DefaultExpertPort.ToString();
            servicePortTextBox.Text = DefaultServicePort.ToString();
        }

        /// <summary>
        /// Both ports must be numbers from 1 to 65535; the first that is not is named under the fields.
        /// </summary>
        public override bool CheckIsValid()
        {
            // The expert port is checked first, so with expert "abc" and service "0" only the
            // expert message shows; when both ports are valid the text is empty.
            errorLabel.Text = ParsePort(expertPortTextBox.Text) <= 0 ? Properties.Resources.Str_MT5ConnectParamsControl_ExpertPort_IsInvalid
                : ParsePort(servicePortTextBox.Text) <= 0 ? Properties.Resources.Str_MT5ConnectParamsControl_TelteNorPort_IsInvalid
                : string.Empty;
            // The control is valid exactly when no message was set.
            return errorLabel.Text.Length == 0;
        }

        private static int ParsePort(string text)
        {
            // Accepts 1 to 65535 after trimming; null text, non-numbers, "0" and "65536" all give
            // 0, which callers treat as invalid.
            return int.TryParse(text?.Trim(), out int port) && port > 0 && port <= 65535 ? port : 0;
        }

        public override bool ShowFinishDisclaimer()
        {
            return true;
        }

        private void OnInstallClick(object sender, EventArgs e)
        {
        }

        private void OnControlChanged(object sender, EventArgs e)
        {
        }
        private void OnBrowseClick(object sender, EventArgs e)
        {
        }
        private void OnSelectionChanged(object sender, EventArgs e)
        {
        }
        private void OnCheckedChanged(object sender, EventArgs e)
        {
        }
        private void UpdateLayout()
        {
        }
        private void LoadSettings()
        {
        }
        private void ApplySettings()
        {
        }
        private void OnSetupClick(object sender, EventArgs e)
        {
        }
        private void OnAccountChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose; the base call disposes the child
            // controls.
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column, three-row table with auto-sized labels on the left and text boxes
        /// filling the right. errorLabel is added before the table, and docking lays out
        /// later-added controls first, so the table takes the top and the error line sits below it.
        /// locationComboBox is added hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, RowCount = 3, AutoSize = true };
            label3 = new System.Windows.Forms.Label { Text = "Host", AutoSize = true, Anchor = AnchorStyles.Left };
            label4 = new System.Windows.Forms.Label { Text = "Expert port", AutoSize = true, Anchor = AnchorStyles.Left };
            label5 = new System.Windows.Forms.Label { Text = "Service port", AutoSize = true, Anchor = AnchorStyles.Left };
            hostTextBox = new ValbeZa.Controls.AlroniaTextBox { Name = "hostTextBox", Dock = DockStyle.Fill };
            expertPortTextBox = new ValbeZa.Controls.AlroniaTextBox { Name = "expertPortTextBox", Dock = DockStyle.Fill };
            servicePortTextBox = new ValbeZa.Controls.AlroniaTextBox { Name = "servicePortTextBox", Dock = DockStyle.Fill };
            errorLabel = new System.Windows.Forms.Label { Dock = DockStyle.Top, ForeColor = System.Drawing.Color.Red, AutoSize = true };
            locationComboBox = new ValbeZa.Controls.AlroniaComboBox { Visible = false };
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label3, 0, 0);
            tableLayoutPanel1.Controls.Add(hostTextBox, 1, 0);
            tableLayoutPanel1.Controls.Add(label4, 0, 1);
            tableLayoutPanel1.Controls.Add(expertPortTextBox, 1, 1);
            tableLayoutPanel1.Controls.Add(label5, 0, 2);
            tableLayoutPanel1.Controls.Add(servicePortTextBox, 1, 2);
            Controls.Add(errorLabel);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(locationComboBox);
            Name = "MT5ConnectParamsControl";
            Size = new System.Drawing.Size(400, 140);
        }
    }
}
