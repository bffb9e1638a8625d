/*
 * Edits Tradier connection settings: environment, account number, access token, the confirm-dialog
 * flag, the order polling interval and the server address. The ConnectParameters getter reads the
 * trimmed field values into a collection keyed by the Services.Datafeed parameter names. The
 * setter copies back only the keys that are present. SetUpDefaults must run first to fill the
 * environment list before it applies the connection's parameters. CheckIsValid requires only a
 * non-blank token.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ValbeZa.Helper;
using ValbeZa.Plugins;

using System.Windows.Forms;

using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Tradier.Helpers;

namespace ValbeZa.Tradier
{
    public class CtlTradierConnectParamsControl : DatafeedConnectParamsControlBase
    {


        public CtlTradierConnectParamsControl()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The fields as the datafeed reads them (Services.Datafeed's parameter names).
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                // Each read builds a new collection. The environment is the selected enum's name,
                // or null when nothing is selected. The check box is written as "True" or "False".
                return new DatafeedConnectParameters
                {
                    { Services.Datafeed.EnvironmentParameter, comboBoxTradierEnvironment.SelectedItem?.ToString() },
                    { Services.Datafeed.AccountNumberParameter, textBoxTradierAccountCode.Text.Trim() },
                    { Services.Datafeed.AccessTokenParameter, textBoxTradierApiToken.Text.Trim() },
                    { Services.Datafeed.ShowOrderConfirmParameter, checkBoxShowOrderRequestConfirmDialog.Checked.ToString() },
                    { Services.Datafeed.OrderPollingParameter, textBoxTradierOrderPollingFrequencyMS.Text.Trim() },
                    { Services.Datafeed.ApiEndpointParameter, textBoxTradierApiEndpoint.Text.Trim() },
                };
            }
            set
            {
                // A null collection leaves every field unchanged. A missing key likewise leaves
                // its field as it is.
                if (value == null)
                    return;
                object entry;
                // Text that does not parse as a TradierAccountType clears the selection, while a
                // null entry keeps it. The parsed value is only selected if it is already in the
                // list that SetUpDefaults fills.
                if (value.TryGetValue(Services.Datafeed.EnvironmentParameter, out entry) && entry != null)
                    comboBoxTradierEnvironment.SelectedItem = Enum.TryParse(entry.ToString(), out TradierAccountType type) ? (object)type : null;
                // A non-string or null entry empties the box.
                if (value.TryGetValue(Services.Datafeed.AccountNumberParameter, out entry))
                    textBoxTradierAccountCode.Text = entry as string ?? string.Empty;
                if (value.TryGetValue(Services.Datafeed.AccessTokenParameter, out entry))
                    textBoxTradierApiToken.Text = entry as string ?? string.Empty;
                // Only "true" in any letter case ticks the box. Anything else, including a
                // non-string or null entry, unticks it.
                if (value.TryGetValue(Services.Datafeed.ShowOrderConfirmParameter, out entry))
                    checkBoxShowOrderRequestConfirmDialog.Checked = string.Equals(entry as string, bool.TrueString, StringComparison.OrdinalIgnoreCase);
                if (value.TryGetValue(Services.Datafeed.OrderPollingParameter, out entry))
                    textBoxTradierOrderPollingFrequencyMS.Text = entry as string ?? string.Empty;
                if (value.TryGetValue(Services.Datafeed.ApiEndpointParameter, out entry))
                    textBoxTradierApiEndpoint.Text = entry as string ?? string.Empty;
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Offers the environments (the sandbox first) and fills the fields from the connection's
        /// parameters; the rest keep their designer values, so polling frequency starts at 5000
        /// milliseconds.
        /// </summary>
        public override void SetUpDefaults(AccountConnection connection)
        {
            // Clearing first keeps repeated calls from adding the environments twice.
            comboBoxTradierEnvironment.Items.Clear();
            foreach (TradierAccountType type in Enum.GetValues(typeof(TradierAccountType)))
                comboBoxTradierEnvironment.Items.Add(type);
            // Sandbox stays selected when the connection's parameters carry no environment entry.
            comboBoxTradierEnvironment.SelectedItem = TradierAccountType.Sandbox;
            ConnectParameters = connection?.DatafeedParameters;
        }

        public override bool CheckIsValid()
        {
            // The account number and polling interval are not checked here, so a non-numeric
            // interval passes.
            return textBoxTradierApiToken.Text.Trim().Length > 0;
        }


        #endregion




        #region Events



        private void checkBoxLive_CheckedChanged(object sender, EventArgs e)
        {

        }


        private void SetSimulationMode(Boolean bSimulated)
        {

        }




        #endregion




        #region dispose



        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion dispose

        #region Visual Studio Designer generated code

        private IContainer components;
        private System.Windows.Forms.Label label3;
        private AlroniaTextBox textBoxTradierApiToken;
        private System.Windows.Forms.Label label2;
        private AlroniaTextBox textBoxTradierAccountCode;
        private System.Windows.Forms.Label label1;
        private AlroniaComboBox comboBoxTradierEnvironment;
        private System.Windows.Forms.Label label4;
        private AlroniaCheckBox checkBoxShowOrderRequestConfirmDialog;
        private System.Windows.Forms.GroupBox groupBoxIncomingOrders;
        private System.Windows.Forms.Label label5;
        private AlroniaTextBox textBoxTradierOrderPollingFrequencyMS;
        // The API's address (empty: the environment's own), so a local stand-in can answer.
        private System.Windows.Forms.Label labelApiEndpoint = new System.Windows.Forms.Label { Location = new System.Drawing.Point(16, 150), Size = new System.Drawing.Size(169, 31), Text = "Server address", TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private AlroniaTextBox textBoxTradierApiEndpoint = new AlroniaTextBox { Location = new System.Drawing.Point(190, 150), Size = new System.Drawing.Size(224, 23) };

        /// <summary>
        /// The server-address label and box are built by their field initializers, so they already
        /// exist when this runs and are added to Controls at the end of it.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxTradierApiToken = new ValbeZa.Controls.AlroniaTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTradierAccountCode = new ValbeZa.Controls.AlroniaTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxTradierEnvironment = new ValbeZa.Controls.AlroniaComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxShowOrderRequestConfirmDialog = new ValbeZa.Controls.AlroniaCheckBox();
            this.groupBoxIncomingOrders = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTradierOrderPollingFrequencyMS = new ValbeZa.Controls.AlroniaTextBox();
            this.groupBoxIncomingOrders.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 193);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(169, 32);
            this.label3.TabIndex = 4;
            this.label3.Text = "Access token";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxTradierApiToken
            // 
            this.textBoxTradierApiToken.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTradierApiToken.Location = new System.Drawing.Point(190, 193);
            this.textBoxTradierApiToken.Name = "textBoxTradierApiToken";
            this.textBoxTradierApiToken.PasswordChar = '*';
            this.textBoxTradierApiToken.Size = new System.Drawing.Size(226, 23);
            this.textBoxTradierApiToken.TabIndex = 5;
            this.textBoxTradierApiToken.Tag = "";
            this.textBoxTradierApiToken.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(169, 31);
            this.label2.TabIndex = 2;
            this.label2.Text = "Account number";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxTradierAccountCode
            // 
            this.textBoxTradierAccountCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTradierAccountCode.Location = new System.Drawing.Point(190, 103);
            this.textBoxTradierAccountCode.Name = "textBoxTradierAccountCode";
            this.textBoxTradierAccountCode.Size = new System.Drawing.Size(224, 23);
            this.textBoxTradierAccountCode.TabIndex = 4;
            this.textBoxTradierAccountCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Environment";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxTradierEnvironment
            // 
            this.comboBoxTradierEnvironment.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxTradierEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTradierEnvironment.Location = new System.Drawing.Point(190, 16);
            this.comboBoxTradierEnvironment.Name = "comboBoxTradierEnvironment";
            this.comboBoxTradierEnvironment.Size = new System.Drawing.Size(170, 24);
            this.comboBoxTradierEnvironment.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(169, 42);
            this.label4.TabIndex = 0;
            this.label4.Text = "Order request confirmation";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxShowOrderRequestConfirmDialog
            // 
            this.checkBoxShowOrderRequestConfirmDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxShowOrderRequestConfirmDialog.Location = new System.Drawing.Point(190, 60);
            this.checkBoxShowOrderRequestConfirmDialog.Name = "checkBoxShowOrderRequestConfirmDialog";
            this.checkBoxShowOrderRequestConfirmDialog.Size = new System.Drawing.Size(302, 24);
            this.checkBoxShowOrderRequestConfirmDialog.TabIndex = 1;
            this.checkBoxShowOrderRequestConfirmDialog.Text = "Show confirm dialog";
            // 
            // groupBoxIncomingOrders
            // 
            this.groupBoxIncomingOrders.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxIncomingOrders.Controls.Add(this.label5);
            this.groupBoxIncomingOrders.Controls.Add(this.textBoxTradierOrderPollingFrequencyMS);
            this.groupBoxIncomingOrders.Location = new System.Drawing.Point(4, 236);
            this.groupBoxIncomingOrders.Name = "groupBoxIncomingOrders";
            this.groupBoxIncomingOrders.Size = new System.Drawing.Size(393, 100);
            this.groupBoxIncomingOrders.TabIndex = 8;
            this.groupBoxIncomingOrders.TabStop = false;
            this.groupBoxIncomingOrders.Text = "Order polling (milliseconds)";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(11, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(164, 23);
            this.label5.TabIndex = 111;
            this.label5.Text = "Frequency";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxTradierOrderPollingFrequencyMS
            // 
            this.textBoxTradierOrderPollingFrequencyMS.Location = new System.Drawing.Point(181, 65);
            this.textBoxTradierOrderPollingFrequencyMS.Name = "textBoxTradierOrderPollingFrequencyMS";
            this.textBoxTradierOrderPollingFrequencyMS.Size = new System.Drawing.Size(198, 23);
            this.textBoxTradierOrderPollingFrequencyMS.TabIndex = 2;
            this.textBoxTradierOrderPollingFrequencyMS.Text = "5000";
            this.textBoxTradierOrderPollingFrequencyMS.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // CtlTradierConnectParamsControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBoxIncomingOrders);
            this.Controls.Add(this.checkBoxShowOrderRequestConfirmDialog);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxTradierEnvironment);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxTradierApiToken);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTradierAccountCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelApiEndpoint);
            this.Controls.Add(this.textBoxTradierApiEndpoint);
            this.Name = "CtlTradierConnectParamsControl";
            this.Size = new System.Drawing.Size(400, 340);
            this.groupBoxIncomingOrders.ResumeLayout(false);
            this.groupBoxIncomingOrders.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Visual Studio Designer generated code
    }
}
