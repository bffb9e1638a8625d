/*
 * A WinForms form for requesting a datafeed account, plus the settings and credential types it
 * uses. The constructor builds the controls, localizes their labels and fills the country list.
 * RequestAccountAsync and PerformMaintanceActionsAsync both read stored credentials through
 * ProviderSettings. The first returns them as connect parameters. The second installs them on the
 * core's default datafeed provider. FillData copies prefilled field values into the text boxes,
 * and the two accessors read the login and password back out of connect parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using static ValbeZa.Helper.GeoProvider;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using System.Net;
using ProviderConfiguration;
using Authentication;

namespace DatafeedAccountRequests
{
    internal sealed class AccountRequestControl : DatafeedAccountRequestControlBase
    {
        /// <summary>
        /// Kept so PerformMaintanceActionsAsync can reach the default datafeed provider.
        /// </summary>
        private readonly ICore core;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private Panel namePanel;
        private Label countryLabel;
        private Label postCodeLabel;
        private Label streetLabel;
        private Label loginLabel;
        private NTextBox firstNameTextBox;
        private NTextBox passwordTextBox;
        private NTextBox lastNameTextBox;
        private NComboBox certificateComboBox;
        private NTextBox emailTextBox;
        private NTextBox postCodeTextBox;
        private NTextBox streetTextBox;
        private Label emailLabel;
        private Label infoLabel;
        private Label passwordLabel;
        private NComboBox countryComboBox;
        private Label certificateLabel;

        public AccountRequestControl(ICore _core)
            : base(_core)
        {
            core = _core;
            // Must run first: the localizing and country-filling steps set properties on controls
            // that only exist after InitializeComponent.
            InitializeComponent();
            LocalizeCertificateLabel();
            FillCountries();
            LocalizeLabels();
        }

        public override async Task<DatafeedConnectParameters> RequestAccountAsync(CancellationToken token)
        {
            Credentials credentials = await new ProviderSettings().GetCredentialsAsync();
            // With no stored credentials the caller gets null instead of parameters. Empty login
            // or password strings are still passed through here.
            if (credentials == null)
                return null;

            return new DatafeedConnectParameters() {
                Login = credentials.Login,
                Password = credentials.Password,
            };
        }

        public override void FillData(Dictionary<ExternalAccountRequestField, string> field_values)
        {
            // Only password, names, email, zip and address are applied. Values for any other
            // field, such as a login, are ignored, so the country and certificate selections stay
            // as they were.
            foreach (var v in field_values)
            {
                switch (v.Key)
                {
                    case ExternalAccountRequestField.Password: this.passwordTextBox.Text = v.Value; break;
                    case ExternalAccountRequestField.FirstName: firstNameTextBox.Text = v.Value; break;
                    case ExternalAccountRequestField.LastName: lastNameTextBox.Text = v.Value; break;
                    case ExternalAccountRequestField.Email: this.emailTextBox.Text = v.Value; break;
                    case ExternalAccountRequestField.Zip: this.postCodeTextBox.Text = v.Value; break;
                    case ExternalAccountRequestField.Address: this.streetTextBox.Text = v.Value; break;
                }
            }
        }

        public override string GetAccountPassword(DatafeedConnectParameters parameters)
        {
            // Reads the password from the ConnectionParameters subtype when given one, otherwise
            // from the plain DatafeedConnectParameters, such as the one built by RequestAccountAsync;
            // null parameters yield null.
            return parameters != null && parameters is ConnectionParameters ? ((ConnectionParameters)parameters).Password : (parameters != null ? parameters.Password : null);
        }

        public override string GetAccountLogin(DatafeedConnectParameters parameters)
        {
            // Same rule as GetAccountPassword: other types are read through the base parameters,
            // and null parameters give null.
            return parameters != null && parameters is ConnectionParameters ? ((ConnectionParameters)parameters).Login : (parameters != null ? parameters.Login : null);
        }

        public override async Task PerformMaintanceActionsAsync(CancellationToken cancelationToken)
        {
            try
            {
                var user = await new ProviderSettings().GetCredentialsAsync();
                // Parameters are replaced only when both login and password are non-empty;
                // otherwise the provider keeps its current DatafeedParameters.
                if ((user != null) && !string.IsNullOrEmpty(user.Password) && !string.IsNullOrEmpty(user.Login)) // already registered
                    core.GetDefaultDatafeedProvider().DatafeedParameters = new DatafeedConnectParameters()
                    {
                        Login = user.Login,
                        Password = user.Password
                    };
            }
            catch (System.Net.WebException wex)
            {
                // A 404 response means the account is not registered yet, so it is ignored
                // silently. A missing response or any other status shows the full exception text.
                if (wex.Response == null || ((HttpWebResponse)wex.Response).StatusCode != HttpStatusCode.NotFound) // not registered
                    System.Windows.Forms.MessageBox.Show(wex.ToString());
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private void LocalizeCertificateLabel()
        {
            ConfigManager cm = ConfigManager.CurrentConfigManager;
            string label_name = "tpr_generate_certificate";
            this.certificateLabel.Text = cm.Localize(label_name);
        }

        private void FillCountries()
        {
            // Countries are added in the order GeoProvider returns them, so index 0 below is its
            // first entry.
            var countries = new GeoProvider().GetCountries().ToArray();
            for (int i = 0; countries.Length > i; i++)
                this.countryComboBox.Items.Add(countries[i]);

            // Index 0 throws if the country list is empty, so at least one country is required.
            this.countryComboBox.SelectedIndex = 0;
        }

        private void LocalizeLabels()
        {
            this.loginLabel.Text = ConfigManager.CurrentConfigManager.Localize("tpr_login");
            this.passwordLabel.Text = ConfigManager.CurrentConfigManager.Localize("tpr_password");
            this.emailLabel.Text = ConfigManager.CurrentConfigManager.Localize("tpr_email");
            this.postCodeLabel.Text = ConfigManager.CurrentConfigManager.Localize("sjd_postzip_code");
            this.streetLabel.Text = ConfigManager.CurrentConfigManager.Localize("tpr_street_space_number");
            this.countryLabel.Text = ConfigManager.CurrentConfigManager.Localize("tpr_country");
        }

        private bool HasEmptyFields()
        {
            // Returns true if any of the seven required inputs is empty. The country is not
            // checked because FillCountries always leaves one selected.
            return this.firstNameTextBox.Text.Length == 0 || this.lastNameTextBox.Text.Length == 0 || this.passwordTextBox.Text.Length == 0 ||
                    this.emailTextBox.Text.Length == 0 || this.streetTextBox.Text.Length == 0 || this.postCodeTextBox.Text.Length == 0 || this.certificateComboBox.SelectedText.Length == 0;
        }

        public override void SetUpDefaultFields(AccountConnection accountConnection, string parameter_name, string parameter_value)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Nulling components makes a second Dispose call skip the container.
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column, eight-row table with labels in column 0 and inputs in column 1.
        /// Row 0 holds the name panel, and the info label spans both columns in row 7. Layout is
        /// suspended during setup and resumed at the end so it is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.namePanel = new Panel();
            this.countryLabel = new Label();
            this.postCodeLabel = new Label();
            this.streetLabel = new Label();
            this.loginLabel = new Label();
            this.firstNameTextBox = new NTextBox();
            this.passwordTextBox = new NTextBox();
            this.lastNameTextBox = new NTextBox();
            this.certificateComboBox = new NComboBox();
            this.emailTextBox = new NTextBox();
            this.postCodeTextBox = new NTextBox();
            this.streetTextBox = new NTextBox();
            this.emailLabel = new Label();
            this.infoLabel = new Label();
            this.passwordLabel = new Label();
            this.countryComboBox = new NComboBox();
            this.certificateLabel = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.namePanel.SuspendLayout();
            this.SuspendLayout();

            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowCount = 8;
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Controls.Add(this.loginLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.namePanel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.passwordLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.passwordTextBox, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.emailLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.emailTextBox, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.streetLabel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.streetTextBox, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.postCodeLabel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.postCodeTextBox, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.countryLabel, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.countryComboBox, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.certificateLabel, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.certificateComboBox, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.infoLabel, 0, 7);
            this.tableLayoutPanel.SetColumnSpan(this.infoLabel, 2);

            this.namePanel.Name = "namePanel";
            this.namePanel.Dock = DockStyle.Fill;
            this.namePanel.Height = 24;
            this.namePanel.Controls.Add(this.lastNameTextBox);
            this.namePanel.Controls.Add(this.firstNameTextBox);

            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Dock = DockStyle.Left;

            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Dock = DockStyle.Fill;

            this.loginLabel.Name = "loginLabel";
            this.loginLabel.AutoSize = true;
            this.loginLabel.Anchor = AnchorStyles.Left;

            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Anchor = AnchorStyles.Left;

            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Dock = DockStyle.Fill;

            this.emailLabel.Name = "emailLabel";
            this.emailLabel.AutoSize = true;
            this.emailLabel.Anchor = AnchorStyles.Left;

            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Dock = DockStyle.Fill;

            this.streetLabel.Name = "streetLabel";
            this.streetLabel.AutoSize = true;
            this.streetLabel.Anchor = AnchorStyles.Left;

            this.streetTextBox.Name = "streetTextBox";
            this.streetTextBox.Dock = DockStyle.Fill;

            this.postCodeLabel.Name = "postCodeLabel";
            this.postCodeLabel.AutoSize = true;
            this.postCodeLabel.Anchor = AnchorStyles.Left;

            this.postCodeTextBox.Name = "postCodeTextBox";
            this.postCodeTextBox.Dock = DockStyle.Fill;

            this.countryLabel.Name = "countryLabel";
            this.countryLabel.AutoSize = true;
            this.countryLabel.Anchor = AnchorStyles.Left;

            this.countryComboBox.Name = "countryComboBox";
            this.countryComboBox.Dock = DockStyle.Fill;

            this.certificateLabel.Name = "certificateLabel";
            this.certificateLabel.AutoSize = true;
            this.certificateLabel.Anchor = AnchorStyles.Left;

            this.certificateComboBox.Name = "certificateComboBox";
            this.certificateComboBox.Dock = DockStyle.Fill;

            this.infoLabel.Name = "infoLabel";
            this.infoLabel.AutoSize = true;
            this.infoLabel.Anchor = AnchorStyles.Left;

            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "AccountRequestControl";
            this.namePanel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

namespace ProviderConfiguration
{
    internal sealed partial class ProviderSettings
    {
        /// <summary>
        /// Plain settings values. The account control uses this class only for its credential
        /// lookup and reads none of these properties.
        /// </summary>
        public string ServerUrl { get; set; }

        public string ApiKey { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public Country Country { get; set; }

        public string ProxyHost { get; set; }

        public string ProxyUser { get; set; }

        public string ProxyPassword { get; set; }
    }
}

namespace Authentication
{
    /// <summary>
    /// A login and password pair. RequestAccountAsync copies it even when fields are empty, while
    /// PerformMaintanceActionsAsync uses it only when both are non-empty.
    /// </summary>
    internal sealed class Credentials
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }
}
