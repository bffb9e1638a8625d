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
    /// <summary>
    /// Connection settings panel for the external terminal; the mt5Accounts argument is not read by
    /// the constructor.
    /// </summary>
    public class MT5ConnectParamsControl : DatafeedConnectParamsControlBase
    {
        private readonly string defaultHost;
        private readonly int defaultExpertPort;
        private readonly int defaultServicePort;
        private readonly string defaultMT5Location;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private ValbeZa.Controls.AlroniaButton button1;
        private System.Windows.Forms.Label errorLabel;
        private ValbeZa.Controls.AlroniaTextBox accountTextBox;
        private System.Windows.Forms.CheckBox accountCheckBox;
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
            // These default properties return null or 0 and do not read the fields filled in the
            // constructor.
            get { return null; }
        }

        /// <summary>
        ///     Default Data Feed Port
        /// </summary>
        public int DefaultExpertPort
        {
            get { return 0; }
        }

        /// <summary>
        ///     Default Data Feed Port
        /// </summary>
        public int DefaultServicePort
        {
            get { return 0; }
        }

        public string DefaultMT5Location
        {
            get { return null; }
        }

        /// <summary>
        /// The defaultHost, defaultExpertPort and defaultServicePort arguments are not used; the
        /// fields are filled from SettingKeys and fixed values instead.
        /// </summary>
        public MT5ConnectParamsControl(string defaultHost, int defaultExpertPort, int defaultServicePort,
                     string[] mt5Locations,
                     string[] mt5Accounts)
        {
            this.defaultHost = SettingKeys.GetTerminalPath();
            // Expert port 15555 and service port 15556 are adjacent, so the service port is the
            // expert port plus one.
            this.defaultExpertPort = 15555;
            this.defaultServicePort = 15556;
            this.InitializeComponent();
            // The predicate accepts every entry, so all locations are copied in their original
            // order, duplicates included; a null array throws here.
            string[] source = mt5Locations.Where<string>((string location) => true).ToArray();
            // Items are added after InitializeComponent, because the combo box does not exist
            // before it runs.
            foreach (string item in source)
            {
                this.locationComboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// The getter always returns null and the setter stores nothing, so a caller reading
        /// parameters back gets null.
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
        }

        /// <summary>
        /// Always reports the entered parameters as valid, whatever the fields contain.
        /// </summary>
        public override bool CheckIsValid()
        {
            return true;
        }

        /// <summary>
        /// Always returns true for the finish disclaimer.
        /// </summary>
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
        }

        private void InitializeComponent()
        {
        }
    }
}
