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
        }

        #endregion
    }
}
