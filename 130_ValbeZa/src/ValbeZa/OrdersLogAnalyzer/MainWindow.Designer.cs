namespace ValbeZa.OrdersLogAnalyzer
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle instrumentCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvLog = new System.Windows.Forms.DataGridView();
            this.column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(984, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuOpen.Text = "&Open...";
            this.mnuOpen.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.OnExitClick);
            // 
            // dgvLog
            // 
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.AllowUserToDeleteRows = false;
            this.dgvLog.AutoGenerateColumns = false;
            this.dgvLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column1,
            this.column2,
            this.column3,
            this.column4,
            this.column5,
            this.column6,
            this.column7,
            this.column8,
            this.column9,
            this.column10,
            this.column11,
            this.column12,
            this.column13,
            this.column14,
            this.column15,
            this.column16,
            this.column17,
            this.column18,
            this.column19,
            this.column20,
            this.column21,
            this.column22,
            this.column23,
            this.column24,
            this.column25,
            this.column26,
            this.column27,
            this.column28,
            this.column29,
            this.column30,
            this.column31});
            this.dgvLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLog.Location = new System.Drawing.Point(0, 24);
            this.dgvLog.Name = "dgvLog";
            this.dgvLog.ReadOnly = true;
            this.dgvLog.Size = new System.Drawing.Size(984, 537);
            this.dgvLog.TabIndex = 1;
            // 
            // column1
            // 
            this.column1.DataPropertyName = "Timestamp";
            this.column1.HeaderText = "Timestamp";
            this.column1.Name = "column1";
            // 
            // column2
            // 
            this.column2.DataPropertyName = "OrdersLogAction";
            this.column2.HeaderText = "Orders Log Action";
            this.column2.Name = "column2";
            // 
            // column3
            // 
            this.column3.DataPropertyName = "OrdersLogInitiator";
            this.column3.HeaderText = "Orders Log Initiator";
            this.column3.Name = "column3";
            // 
            // column4
            // 
            this.column4.DataPropertyName = "OrderId";
            this.column4.HeaderText = "Order Id";
            this.column4.Name = "column4";
            // 
            // column5
            // 
            this.column5.DataPropertyName = "OrderNumber";
            this.column5.HeaderText = "Order Number";
            this.column5.Name = "column5";
            // 
            // column6
            // 
            this.column6.DataPropertyName = "Instrument";
            instrumentCellStyle.Format = "%Symbol%";
            this.column6.DefaultCellStyle = instrumentCellStyle;
            this.column6.HeaderText = "Instrument";
            this.column6.Name = "column6";
            // 
            // column7
            // 
            this.column7.DataPropertyName = "TimeFrame";
            this.column7.HeaderText = "Time Frame";
            this.column7.Name = "column7";
            // 
            // column8
            // 
            this.column8.DataPropertyName = "CreationTime";
            this.column8.HeaderText = "Creation Time";
            this.column8.Name = "column8";
            // 
            // column9
            // 
            this.column9.DataPropertyName = "LastChange";
            this.column9.HeaderText = "Last Change";
            this.column9.Name = "column9";
            // 
            // column10
            // 
            this.column10.DataPropertyName = "Price";
            this.column10.HeaderText = "Price";
            this.column10.Name = "column10";
            // 
            // column11
            // 
            this.column11.DataPropertyName = "StopPrice";
            this.column11.HeaderText = "Stop Price";
            this.column11.Name = "column11";
            // 
            // column12
            // 
            this.column12.DataPropertyName = "Quantity";
            this.column12.HeaderText = "Quantity";
            this.column12.Name = "column12";
            // 
            // column13
            // 
            this.column13.DataPropertyName = "FilledQuantity";
            this.column13.HeaderText = "Filled Quantity";
            this.column13.Name = "column13";
            // 
            // column14
            // 
            this.column14.DataPropertyName = "AvgFillPrice";
            this.column14.HeaderText = "Avg Fill Price";
            this.column14.Name = "column14";
            // 
            // column15
            // 
            this.column15.DataPropertyName = "Type";
            this.column15.HeaderText = "Type";
            this.column15.Name = "column15";
            // 
            // column16
            // 
            this.column16.DataPropertyName = "OrderDirection";
            this.column16.HeaderText = "Order Direction";
            this.column16.Name = "column16";
            // 
            // column17
            // 
            this.column17.DataPropertyName = "State";
            this.column17.HeaderText = "State";
            this.column17.Name = "column17";
            // 
            // column18
            // 
            this.column18.DataPropertyName = "Mode";
            this.column18.HeaderText = "Mode";
            this.column18.Name = "column18";
            // 
            // column19
            // 
            this.column19.DataPropertyName = "IsProposal";
            this.column19.HeaderText = "Is Proposal";
            this.column19.Name = "column19";
            // 
            // column20
            // 
            this.column20.DataPropertyName = "Tif";
            this.column20.HeaderText = "Tif";
            this.column20.Name = "column20";
            // 
            // column21
            // 
            this.column21.DataPropertyName = "Gtd";
            this.column21.HeaderText = "Gtd";
            this.column21.Name = "column21";
            // 
            // column22
            // 
            this.column22.DataPropertyName = "Name";
            this.column22.HeaderText = "Name";
            this.column22.Name = "column22";
            // 
            // column23
            // 
            this.column23.DataPropertyName = "Commission";
            this.column23.HeaderText = "Commission";
            this.column23.Name = "column23";
            // 
            // column24
            // 
            this.column24.DataPropertyName = "Account";
            this.column24.HeaderText = "Account";
            this.column24.Name = "column24";
            // 
            // column25
            // 
            this.column25.DataPropertyName = "EntryOrderId";
            this.column25.HeaderText = "Entry Order Id";
            this.column25.Name = "column25";
            // 
            // column26
            // 
            this.column26.DataPropertyName = "FromEntrySignal";
            this.column26.HeaderText = "From Entry Signal";
            this.column26.Name = "column26";
            // 
            // column27
            // 
            this.column27.DataPropertyName = "DatafeedMessage";
            this.column27.HeaderText = "Datafeed Message";
            this.column27.Name = "column27";
            // 
            // column28
            // 
            this.column28.DataPropertyName = "DatafeedData";
            this.column28.HeaderText = "Datafeed Data";
            this.column28.Name = "column28";
            // 
            // column29
            // 
            this.column29.DataPropertyName = "Automated";
            this.column29.HeaderText = "Automated";
            this.column29.Name = "column29";
            // 
            // column30
            // 
            this.column30.DataPropertyName = "ManuallyConfirmable";
            this.column30.HeaderText = "Manually Confirmable";
            this.column30.Name = "column30";
            // 
            // column31
            // 
            this.column31.DataPropertyName = "AdditionalInfo";
            this.column31.HeaderText = "Additional Info";
            this.column31.Name = "column31";
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.dgvLog);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Orders Log Analyzer";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.DataGridView dgvLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn column23;
        private System.Windows.Forms.DataGridViewTextBoxColumn column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn column25;
        private System.Windows.Forms.DataGridViewTextBoxColumn column26;
        private System.Windows.Forms.DataGridViewTextBoxColumn column27;
        private System.Windows.Forms.DataGridViewTextBoxColumn column28;
        private System.Windows.Forms.DataGridViewTextBoxColumn column29;
        private System.Windows.Forms.DataGridViewTextBoxColumn column30;
        private System.Windows.Forms.DataGridViewTextBoxColumn column31;
    }
}
