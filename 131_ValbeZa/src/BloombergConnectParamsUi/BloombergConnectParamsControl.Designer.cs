namespace BloombergConnectParamsUi
{
    using ValbeZa.Controls;
    using System.Windows.Forms;

    internal sealed partial class BloombergConnectParamsControl
    {
        private System.ComponentModel.IContainer components = null;
        private AlroniaTextBox _serviceAddressTextBox;
        private AlroniaTextBox _servicePortTextBox;
        private AlroniaCheckBox _authorizeOnConnect;
        private AlroniaCheckBox _statisticOnConnect;
        private TableLayoutPanel _bloombergSettings;
        private AlroniaCheckBox _sessionMonitorCheckBox;
        private AlroniaCheckBox _offlineMode;
        private ToolTip _tip;
        private AlroniaTextBox _botAuthTokenPath;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private AlroniaComboBox _bloombergApiTraceLevel;
        private AlroniaNumericUpDown _logonAttemps;
        private AlroniaTextBox _osUsername;
        private Label label5;
        private Label label6;
        private AlroniaGroupBox groupBox1;
        private TableLayoutPanel _terminalLoginTable;
        private AlroniaGroupBox groupBox2;

        #region Component Designer generated code

        /// <summary> Required method for Designer support - do not modify
        /// the contents of this method with the code editor. </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _serviceAddressTextBox = new AlroniaTextBox();
            _servicePortTextBox = new AlroniaTextBox();
            _authorizeOnConnect = new AlroniaCheckBox();
            _statisticOnConnect = new AlroniaCheckBox();
            _bloombergSettings = new TableLayoutPanel();
            _sessionMonitorCheckBox = new AlroniaCheckBox();
            _offlineMode = new AlroniaCheckBox();
            _tip = new ToolTip(components);
            _botAuthTokenPath = new AlroniaTextBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            _bloombergApiTraceLevel = new AlroniaComboBox();
            _logonAttemps = new AlroniaNumericUpDown();
            _osUsername = new AlroniaTextBox();
            label5 = new Label();
            label6 = new Label();
            groupBox1 = new AlroniaGroupBox();
            _terminalLoginTable = new TableLayoutPanel();
            groupBox2 = new AlroniaGroupBox();
            _bloombergSettings.Dock = DockStyle.Fill;
            _bloombergSettings.ColumnCount = 2;
            _bloombergSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            _bloombergSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _bloombergApiTraceLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            _bloombergApiTraceLevel.Items.AddRange(new object[] { System.Diagnostics.TraceLevel.Off, System.Diagnostics.TraceLevel.Error, System.Diagnostics.TraceLevel.Warning, System.Diagnostics.TraceLevel.Info, System.Diagnostics.TraceLevel.Verbose });
            _bloombergApiTraceLevel.SelectedIndex = 0;
            _bloombergApiTraceLevel.SelectedIndexChanged += (s, e) => ApiTraceLevel = (System.Diagnostics.TraceLevel)_bloombergApiTraceLevel.SelectedItem;
            _logonAttemps.Minimum = 1;
            _logonAttemps.Value = 3;
            _offlineMode.Text = "Offline mode";
            label1.Text = "Server host";
            label2.Text = "Server port";
            label3.Text = "Logon attempts";
            label4.Text = "API trace level";
            label5.Text = "OS user name";
            label6.Text = "Token file";
            var rows = new Control[][]
            {
                new Control[] { label1, _serviceAddressTextBox }, new Control[] { label2, _servicePortTextBox },
                new Control[] { label3, _logonAttemps }, new Control[] { label4, _bloombergApiTraceLevel },
                new Control[] { label5, _osUsername }, new Control[] { label6, _botAuthTokenPath },
            };
            foreach (var row in rows)
            {
                row[0].AutoSize = true;
                row[1].Dock = DockStyle.Fill;
                _bloombergSettings.Controls.Add(row[0]);
                _bloombergSettings.Controls.Add(row[1]);
            }
            _bloombergSettings.Controls.Add(_offlineMode);
            _bloombergSettings.SetColumnSpan(_offlineMode, 2);
            Controls.Add(_bloombergSettings);
            Name = "BloombergConnectParamsControl";
            Size = new System.Drawing.Size(380, 230);
        }

        #endregion
    }
}
