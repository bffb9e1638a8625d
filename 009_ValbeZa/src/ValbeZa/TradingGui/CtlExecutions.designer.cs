using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Controls;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Summary description for CtlExecutions.
    /// </summary>
    internal partial class CtlExecutions
    {
        #region Members
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private AlroniaDataGridView dgvExecutions;
        private NContextMenu gvContextMenu;
        private NCommand cmdExport2Excel;
        private CtlDateRangeFilter ctlFilter;
        private NCommand cmdEdit;
        private DataGridViewTextBoxColumn clmSymbol;
        private DataGridViewTextBoxColumn clmInstName;
        private DataGridViewTextBoxColumn clmExchange;
        private DataGridViewTextBoxColumn clmDirection;
        private DataGridViewTextBoxColumn clmQuantity;
        private DataGridViewTextBoxColumn clmPrice;
        private DataGridViewTextBoxColumn clmTime;
        private DataGridViewTextBoxColumn clmOrderName;
        private DataGridViewTextBoxColumn clmAccount;
        private DataGridViewTextBoxColumn clmDatafeedMessage;
        private DataGridViewTextBoxColumn clmInternalOrderId;
        private DataGridViewTextBoxColumn clmExternalOrderId;
        private NCommand cmdReplaceInstrumentList;
        private AlroniaLinkedChartControl lccExecutions;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlExecutions));
            System.Windows.Forms.Panel panel1;
            this.lccExecutions = new ValbeZa.Controls.AlroniaLinkedChartControl();
            this.dgvExecutions = new ValbeZa.Controls.AlroniaDataGridView();
            this.clmSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOrderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDatafeedMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInternalOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExternalOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvContextMenu = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.cmdExport2Excel = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdReplaceInstrumentList = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdEdit = new Nevron.UI.WinForm.Controls.NCommand();
            this.ctlFilter = new ValbeZa.Controls.CtlDateRangeFilter();
            panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecutions)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.lccExecutions);
            resources.ApplyResources(panel1, "pnlExecutions");
            panel1.Name = "pnlExecutions";
            // 
            // lccExecutions
            // 
            resources.ApplyResources(this.lccExecutions, "lccExecutions");
            this.lccExecutions.Name = "lccExecutions";
            this.lccExecutions.SetLinkedControl(this.dgvExecutions);
            this.lccExecutions.Dock = DockStyle.Fill;
            // 
            // dgvExecutions
            // 
            this.dgvExecutions.AllowUserToAddRows = false;
            this.dgvExecutions.AllowUserToDeleteRows = false;
            this.dgvExecutions.AllowUserToOrderColumns = true;
            this.dgvExecutions.AllowUserToResizeRows = false;
            this.dgvExecutions.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvExecutions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvExecutions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExecutions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSymbol,
            this.clmInstName,
            this.clmExchange,
            this.clmDirection,
            this.clmQuantity,
            this.clmPrice,
            this.clmTime,
            this.clmOrderName,
            this.clmAccount,
            this.clmDatafeedMessage,
            this.clmInternalOrderId,
            this.clmExternalOrderId});
            resources.ApplyResources(this.dgvExecutions, "dgvExecutions");
            this.dgvExecutions.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.dgvExecutions.Name = "dgvExecutions";
            this.dgvExecutions.ReadOnly = true;
            this.dgvExecutions.RowHeadersVisible = false;
            this.dgvExecutions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExecutions.ShowCellErrors = false;
            this.dgvExecutions.ShowEditingIcon = false;
            this.dgvExecutions.ShowRowErrors = false;
            this.dgvExecutions.SelectionChanged += new System.EventHandler(this.DgvExecutionsSelectionChanged);
            this.dgvExecutions.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(DgvExecutionsSortCompare);
            this.dgvExecutions.MouseUp += new MouseEventHandler(DgvExecutionsMouseUp);
            // 
            // clmSymbol
            // 
            this.clmSymbol.FillWeight = 55F;
            resources.ApplyResources(this.clmSymbol, "clmSymbol");
            this.clmSymbol.Name = "clmSymbol";
            this.clmSymbol.ReadOnly = true;
            // 
            // clmInstName
            // 
            resources.ApplyResources(this.clmInstName, "clmInstName");
            this.clmInstName.Name = "clmInstName";
            this.clmInstName.ReadOnly = true;
            // 
            // clmExchange
            // 
            resources.ApplyResources(this.clmExchange, "clmExchange");
            this.clmExchange.Name = "clmExchange";
            this.clmExchange.ReadOnly = true;
            // 
            // clmDirection
            // 
            this.clmDirection.FillWeight = 55F;
            resources.ApplyResources(this.clmDirection, "clmDirection");
            this.clmDirection.Name = "clmDirection";
            this.clmDirection.ReadOnly = true;
            // 
            // clmQuantity
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmQuantity.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmQuantity.FillWeight = 55F;
            resources.ApplyResources(this.clmQuantity, "clmQuantity");
            this.clmQuantity.Name = "clmQuantity";
            this.clmQuantity.ReadOnly = true;
            // 
            // clmPrice
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmPrice.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmPrice.FillWeight = 55F;
            resources.ApplyResources(this.clmPrice, "clmPrice");
            this.clmPrice.Name = "clmPrice";
            this.clmPrice.ReadOnly = true;
            // 
            // clmTime
            // 
            dataGridViewCellStyle3.Format = "G";
            dataGridViewCellStyle3.NullValue = null;
            this.clmTime.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmTime.FillWeight = 55F;
            resources.ApplyResources(this.clmTime, "clmTime");
            this.clmTime.Name = "clmTime";
            this.clmTime.ReadOnly = true;
            // 
            // clmOrderName
            // 
            this.clmOrderName.FillWeight = 55F;
            resources.ApplyResources(this.clmOrderName, "clmOrderName");
            this.clmOrderName.Name = "clmOrderName";
            this.clmOrderName.ReadOnly = true;
            // 
            // clmAccount
            // 
            this.clmAccount.FillWeight = 55F;
            resources.ApplyResources(this.clmAccount, "clmAccount");
            this.clmAccount.Name = "clmAccount";
            this.clmAccount.ReadOnly = true;
            // 
            // clmDatafeedMessage
            // 
            this.clmDatafeedMessage.FillWeight = 185F;
            resources.ApplyResources(this.clmDatafeedMessage, "clmDatafeedMessage");
            this.clmDatafeedMessage.Name = "clmDatafeedMessage";
            this.clmDatafeedMessage.ReadOnly = true;
            // 
            // clmInternalOrderId
            // 
            resources.ApplyResources(this.clmInternalOrderId, "clmInternalOrderId");
            this.clmInternalOrderId.Name = "clmInternalOrderId";
            this.clmInternalOrderId.ReadOnly = true;
            // 
            // clmExternalOrderId
            // 
            resources.ApplyResources(this.clmExternalOrderId, "clmExternalOrderId");
            this.clmExternalOrderId.Name = "clmExternalOrderId";
            this.clmExternalOrderId.ReadOnly = true;
            // 
            // gvContextMenu
            // 
            this.gvContextMenu.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.cmdExport2Excel,
            this.cmdReplaceInstrumentList,
            this.cmdEdit});
            this.gvContextMenu.Showing += new System.ComponentModel.CancelEventHandler(this.gvContextMenu_Showing);
            // 
            // cmdExport2Excel
            // 
            this.cmdExport2Excel.Properties.Text = resources.GetString("resource.Text");
            this.cmdExport2Excel.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdExport2ExcelClick);
            // 
            // cmdReplaceInstrumentList
            // 
            this.cmdReplaceInstrumentList.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.Str_CtlExecutions_CmdReplaceInstrumentList_Text;
            // 
            // cmdEdit
            // 
            this.cmdEdit.Properties.Text = resources.GetString("resource.Text1");
            this.cmdEdit.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdEditClick);
            // 
            // ctlFilter
            // 
            this.ctlFilter.AllowConnectToChart = true;
            resources.ApplyResources(this.ctlFilter, "ctlFilter");
            this.ctlFilter.FilterType = ValbeZa.Plugins.DateRangeFilterType.Custom;
            this.ctlFilter.FilterTypeItems = new DateRangeFilterType[] {  };
            this.ctlFilter.IsFilterByTypeVisible = false;
            this.ctlFilter.Name = "ctlFilter";
            this.ctlFilter.ShowAccounts = true;
            this.ctlFilter.ApplyFilter += new System.EventHandler(this.OnApplyFilter);
            this.ctlFilter.ConnectToChart += OnConnectToChart;
            // 
            // CtlExecutions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panel1);
            this.Controls.Add(this.ctlFilter);
            this.Name = "CtlExecutions";
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecutions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
