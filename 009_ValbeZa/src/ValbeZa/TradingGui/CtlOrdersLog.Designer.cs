namespace ValbeZa.TradingGui
{
    partial class CtlOrdersLog
    {
        /// <summary>
        /// Builds the controls. The grid shows one orders-log record a row, bound by DataPropertyName. Without
        /// an external source the rows are the trading manager's orders log, read now and on each timer tick.
        /// </summary>
        private void InitForm(bool isExternalDataSource)
        {
            InitializeComponent();
            IsExternalDataSource = isExternalDataSource;
            if (isExternalDataSource)
                return;
            updateTimer = new System.Windows.Forms.Timer(components) { Interval = 1000 };
            updateTimer.Tick += UpdateTimer_Tick;
            updateTimer.Start();
            LoadOrders();
        }

        private System.Windows.Forms.Timer updateTimer;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlOrdersLog));
            this.dgvOrders = new ValbeZa.Controls.AlroniaDataGridView();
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
            this.expanderFilter = new ValbeZa.Controls.AlroniaExpander();
            this.chkDateFilter = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.dtpYear = new ValbeZa.Controls.AlroniaDateTimePicker();
            this.dtpMonth = new ValbeZa.Controls.AlroniaDateTimePicker();
            this.dtpDay = new ValbeZa.Controls.AlroniaDateTimePicker();
            this.dtpHour = new ValbeZa.Controls.AlroniaDateTimePicker();
            this.dtpFromYear = new ValbeZa.Controls.AlroniaDateTimePicker();
            this.dtpFromMonth = new ValbeZa.Controls.AlroniaDateTimePicker();
            this.cmbCustomFilter = new ValbeZa.Controls.AlroniaComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.expanderFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AutoGenerateColumns = false;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.dgvOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.TabIndex = 1;
            this.dgvOrders.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvOrders_CellFormatting);
            // 
            // column1
            // 
            this.column1.DataPropertyName = "Timestamp";
            resources.ApplyResources(this.column1, "column1");
            this.column1.Name = "column1";
            // 
            // column2
            // 
            this.column2.DataPropertyName = "OrdersLogAction";
            resources.ApplyResources(this.column2, "column2");
            this.column2.Name = "column2";
            // 
            // column3
            // 
            this.column3.DataPropertyName = "OrdersLogInitiator";
            resources.ApplyResources(this.column3, "column3");
            this.column3.Name = "column3";
            // 
            // column4
            // 
            this.column4.DataPropertyName = "OrderId";
            resources.ApplyResources(this.column4, "column4");
            this.column4.Name = "column4";
            // 
            // column5
            // 
            this.column5.DataPropertyName = "OrderNumber";
            resources.ApplyResources(this.column5, "column5");
            this.column5.Name = "column5";
            // 
            // column6
            // 
            this.column6.DataPropertyName = "Instrument";
            resources.ApplyResources(this.column6, "column6");
            this.column6.Name = "column6";
            // 
            // column7
            // 
            this.column7.DataPropertyName = "TimeFrame";
            resources.ApplyResources(this.column7, "column7");
            this.column7.Name = "column7";
            // 
            // column8
            // 
            this.column8.DataPropertyName = "CreationTime";
            resources.ApplyResources(this.column8, "column8");
            this.column8.Name = "column8";
            // 
            // column9
            // 
            this.column9.DataPropertyName = "LastChange";
            resources.ApplyResources(this.column9, "column9");
            this.column9.Name = "column9";
            // 
            // column10
            // 
            this.column10.DataPropertyName = "Price";
            resources.ApplyResources(this.column10, "column10");
            this.column10.Name = "column10";
            // 
            // column11
            // 
            this.column11.DataPropertyName = "StopPrice";
            resources.ApplyResources(this.column11, "column11");
            this.column11.Name = "column11";
            // 
            // column12
            // 
            this.column12.DataPropertyName = "Quantity";
            resources.ApplyResources(this.column12, "column12");
            this.column12.Name = "column12";
            // 
            // column13
            // 
            this.column13.DataPropertyName = "FilledQuantity";
            resources.ApplyResources(this.column13, "column13");
            this.column13.Name = "column13";
            // 
            // column14
            // 
            this.column14.DataPropertyName = "AvgFillPrice";
            resources.ApplyResources(this.column14, "column14");
            this.column14.Name = "column14";
            // 
            // column15
            // 
            this.column15.DataPropertyName = "Type";
            resources.ApplyResources(this.column15, "column15");
            this.column15.Name = "column15";
            // 
            // column16
            // 
            this.column16.DataPropertyName = "OrderDirection";
            resources.ApplyResources(this.column16, "column16");
            this.column16.Name = "column16";
            // 
            // column17
            // 
            this.column17.DataPropertyName = "State";
            resources.ApplyResources(this.column17, "column17");
            this.column17.Name = "column17";
            // 
            // column18
            // 
            this.column18.DataPropertyName = "Mode";
            resources.ApplyResources(this.column18, "column18");
            this.column18.Name = "column18";
            // 
            // column19
            // 
            this.column19.DataPropertyName = "IsProposal";
            resources.ApplyResources(this.column19, "column19");
            this.column19.Name = "column19";
            // 
            // column20
            // 
            this.column20.DataPropertyName = "Tif";
            resources.ApplyResources(this.column20, "column20");
            this.column20.Name = "column20";
            // 
            // column21
            // 
            this.column21.DataPropertyName = "Gtd";
            resources.ApplyResources(this.column21, "column21");
            this.column21.Name = "column21";
            // 
            // column22
            // 
            this.column22.DataPropertyName = "Name";
            resources.ApplyResources(this.column22, "column22");
            this.column22.Name = "column22";
            // 
            // column23
            // 
            this.column23.DataPropertyName = "Commission";
            resources.ApplyResources(this.column23, "column23");
            this.column23.Name = "column23";
            // 
            // column24
            // 
            this.column24.DataPropertyName = "Account";
            resources.ApplyResources(this.column24, "column24");
            this.column24.Name = "column24";
            // 
            // column25
            // 
            this.column25.DataPropertyName = "EntryOrderId";
            resources.ApplyResources(this.column25, "column25");
            this.column25.Name = "column25";
            // 
            // column26
            // 
            this.column26.DataPropertyName = "FromEntrySignal";
            resources.ApplyResources(this.column26, "column26");
            this.column26.Name = "column26";
            // 
            // column27
            // 
            this.column27.DataPropertyName = "DatafeedMessage";
            resources.ApplyResources(this.column27, "column27");
            this.column27.Name = "column27";
            // 
            // column28
            // 
            this.column28.DataPropertyName = "DatafeedData";
            resources.ApplyResources(this.column28, "column28");
            this.column28.Name = "column28";
            // 
            // column29
            // 
            this.column29.DataPropertyName = "Automated";
            resources.ApplyResources(this.column29, "column29");
            this.column29.Name = "column29";
            // 
            // column30
            // 
            this.column30.DataPropertyName = "ManuallyConfirmable";
            resources.ApplyResources(this.column30, "column30");
            this.column30.Name = "column30";
            // 
            // column31
            // 
            this.column31.DataPropertyName = "AdditionalInfo";
            resources.ApplyResources(this.column31, "column31");
            this.column31.Name = "column31";
            // 
            // expanderFilter
            // 
            this.expanderFilter.Controls.Add(this.chkDateFilter);
            this.expanderFilter.Controls.Add(this.dtpYear);
            this.expanderFilter.Controls.Add(this.dtpMonth);
            this.expanderFilter.Controls.Add(this.dtpDay);
            this.expanderFilter.Controls.Add(this.dtpHour);
            this.expanderFilter.Controls.Add(this.dtpFromYear);
            this.expanderFilter.Controls.Add(this.dtpFromMonth);
            this.expanderFilter.Controls.Add(this.cmbCustomFilter);
            this.expanderFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.expanderFilter.Header = "Filter";
            this.expanderFilter.IsCollapsed = true;
            this.expanderFilter.Name = "expanderFilter";
            this.expanderFilter.TabIndex = 0;
            // 
            // chkDateFilter
            // 
            this.chkDateFilter.Location = new System.Drawing.Point(8, 26);
            this.chkDateFilter.Name = "chkDateFilter";
            this.chkDateFilter.Text = "Date";
            // 
            // dtpYear, dtpMonth, dtpDay, dtpHour
            // 
            this.dtpYear.Location = new System.Drawing.Point(90, 26);
            this.dtpYear.Name = "dtpYear";
            this.dtpMonth.Location = new System.Drawing.Point(200, 26);
            this.dtpMonth.Name = "dtpMonth";
            this.dtpMonth.ValueChanged += new System.EventHandler(this.HeaderDateMonth_SelectedValueChanged);
            this.dtpDay.Location = new System.Drawing.Point(310, 26);
            this.dtpDay.Name = "dtpDay";
            this.dtpHour.Location = new System.Drawing.Point(420, 26);
            this.dtpHour.Name = "dtpHour";
            // 
            // dtpFromYear, dtpFromMonth
            // 
            this.dtpFromYear.Location = new System.Drawing.Point(90, 54);
            this.dtpFromYear.Name = "dtpFromYear";
            this.dtpFromMonth.Location = new System.Drawing.Point(200, 54);
            this.dtpFromMonth.Name = "dtpFromMonth";
            this.dtpFromMonth.ValueChanged += new System.EventHandler(this.FilterDateMonth_SelectedValueChanged);
            // 
            // cmbCustomFilter
            // 
            this.cmbCustomFilter.Location = new System.Drawing.Point(530, 26);
            this.cmbCustomFilter.Name = "cmbCustomFilter";
            // 
            // CtlOrdersLog
            // 
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.expanderFilter);
            this.Name = "CtlOrdersLog";
            this.Size = new System.Drawing.Size(800, 400);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.expanderFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
