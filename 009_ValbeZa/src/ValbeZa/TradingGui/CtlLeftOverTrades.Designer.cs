using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Controls.Rtf;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.TradingGui
{
	partial class CtlLeftOverTrades
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlLeftOverTrades));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.Panel pnlGrid;
            this.dgvTrades = new ValbeZa.Controls.AlroniaDataGridViewWithFooter();
            this.timer = new ValbeZa.Controls.AlroniaTimer(this.components);
            this.cntxMenu = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.cmdShowPLPercent = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdShowExecutionsList = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdShowStates = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdEditComment = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdShowTrades = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdAssignTimeFrame = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdStartStrategy = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdClose = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCloseTrades = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdExport2Excel = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCreateNewInstrumentList = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdReplaceInstrumentList = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdEdit = new Nevron.UI.WinForm.Controls.NCommand();
            this.txtPopup = new ValbeZa.Controls.Rtf.TextPopup(this.components);
            this.clmAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTimeFrame = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEntryTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEntryReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEntryPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAvgPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCurrentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExitTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExitReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExitAvgPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmQuotePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExitCurrency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOpenPL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmClosedPL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCommission = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSwap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSnapShot = new ValbeZa.Controls.AlroniaDataGridViewLinkColumn();
            pnlGrid = new System.Windows.Forms.Panel();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrades)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            pnlGrid.Controls.Add(this.dgvTrades);
            resources.ApplyResources(pnlGrid, "pnlGrid");
            pnlGrid.Name = "pnlGrid";
            // 
            // dgvTrades
            // 
            this.dgvTrades.AllowUserToAddRows = false;
            this.dgvTrades.AllowUserToDeleteRows = false;
            this.dgvTrades.AllowUserToResizeRows = false;
            this.dgvTrades.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvTrades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTrades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmAccount,
            this.clmExchange,
            this.clmType,
            this.clmInstName,
            this.clmSymbol,
            this.clmDirection,
            this.clmTimeFrame,
            this.clmEntryTime,
            this.clmEntryReason,
            this.clmEntryPrice,
            this.clmAvgPrice,
            this.clmQuantity,
            this.clmCurrentValue,
            this.clmExitTime,
            this.clmExitReason,
            this.clmExitPrice,
            this.clmExitAvgPrice,
            this.clmVolume,
            this.clmQuotePrice,
            this.clmExitCurrency,
            this.clmOpenPL,
            this.clmClosedPL,
            this.clmCommission,
            this.clmSwap,
            this.clmComment,
            this.clmSnapShot});
            resources.ApplyResources(this.dgvTrades, "dgvTrades");
            this.dgvTrades.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvTrades.FooterRowVisible = false;
            this.dgvTrades.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.dgvTrades.MultiSelect = false;
            this.dgvTrades.Name = "dgvTrades";
            this.dgvTrades.ReadOnly = true;
            this.dgvTrades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTrades.ShowCellErrors = false;
            this.dgvTrades.ShowEditingIcon = false;
            this.dgvTrades.ShowRowErrors = false;
            this.dgvTrades.ShowRowNumberInHeader = false;
            this.dgvTrades.UseColumnContextMenu = false;
            this.dgvTrades.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvTradesCellClick);
            this.dgvTrades.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvTradesCellMouseDoubleClick);
            this.dgvTrades.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DgvTradesMouseUp);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.TimerTick);
            // 
            // cntxMenu
            // 
            this.cntxMenu.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.cmdShowPLPercent,
            this.cmdShowExecutionsList,
            this.cmdShowStates,
            this.cmdEditComment,
            this.cmdShowTrades,
            this.cmdAssignTimeFrame,
            this.cmdStartStrategy,
            this.cmdClose,
            this.cmdCloseTrades,
            this.cmdExport2Excel,
            this.cmdCreateNewInstrumentList,
            this.cmdReplaceInstrumentList,
            this.cmdEdit});
            this.cntxMenu.Showing += new System.ComponentModel.CancelEventHandler(this.CntxMenuShowing);
            // 
            // cmdShowPLPercent
            //             
            this.cmdShowPLPercent.Properties.Text = resources.GetString("resource.Text");
            this.cmdShowPLPercent.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdShowPLPercentClick);
            // 
            // cmdShowExecutionsList
            // 
            this.cmdShowExecutionsList.Properties.BeginGroup = true;
            this.cmdShowExecutionsList.Properties.Text = resources.GetString("resource.Text1");
            this.cmdShowExecutionsList.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdShowExecutionsListClick);
            // 
            // cmdShowStates
            // 
            this.cmdShowStates.Properties.Text = resources.GetString("resource.Text2");
            this.cmdShowStates.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdShowStatesClick);
            // 
            // cmdEditComment
            // 
            this.cmdEditComment.Properties.BeginGroup = true;
            this.cmdEditComment.Properties.Text = resources.GetString("resource.Text3");
            this.cmdEditComment.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdEditCommentClick);
            // 
            // cmdShowTrades
            // 
            this.cmdShowTrades.Properties.Text = resources.GetString("resource.Text4");
            this.cmdShowTrades.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdShowTrades_Click);
            // 
            // cmdAssignTimeFrame
            // 
            this.cmdAssignTimeFrame.Properties.BeginGroup = true;
            this.cmdAssignTimeFrame.Properties.Text = resources.GetString("resource.Text5");
            this.cmdAssignTimeFrame.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdAssignTimeFrameClick);
            // 
            // cmdStartStrategy
            // 
            this.cmdStartStrategy.Properties.Text = resources.GetString("resource.Text6");
            this.cmdStartStrategy.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdStartStrategyClick);
            // 
            // cmdClose
            // 
            this.cmdClose.Properties.BeginGroup = true;
            this.cmdClose.Properties.Text = resources.GetString("resource.Text7");
            this.cmdClose.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCloseClick);
            // 
            // cmdCloseTrades
            // 
            this.cmdCloseTrades.Properties.Text = resources.GetString("resource.Text8");
            this.cmdCloseTrades.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCloseTrades_Click);
            // 
            // cmdExport2Excel
            // 
            this.cmdExport2Excel.Properties.BeginGroup = true;
            this.cmdExport2Excel.Properties.Text = resources.GetString("resource.Text9");
            this.cmdExport2Excel.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdExport2ExcelClick);
            // 
            // cmdCreateNewInstrumentList
            // 
            this.cmdCreateNewInstrumentList.Properties.BeginGroup = true;
            this.cmdCreateNewInstrumentList.Properties.Text = resources.GetString("resource.Text10");
            this.cmdCreateNewInstrumentList.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCreateNewInstrumentList);
            // 
            // cmdReplaceInstrumentList
            // 
            this.cmdReplaceInstrumentList.Properties.Text = resources.GetString("resource.Text11");
            // 
            // cmdEdit
            // 
            this.cmdEdit.Properties.BeginGroup = true;
            this.cmdEdit.Properties.Text = resources.GetString("resource.Text12");
            this.cmdEdit.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdEdit_Click);
            // 
            // clmAccount
            //             
            resources.ApplyResources(this.clmAccount, "clmAccount");
            this.clmAccount.Name = "clmAccount";
            this.clmAccount.ReadOnly = true;
            this.clmAccount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmExchange
            // 
            resources.ApplyResources(this.clmExchange, "clmExchange");
            this.clmExchange.Name = "clmExchange";
            this.clmExchange.ReadOnly = true;
            this.clmExchange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmType
            // 
            resources.ApplyResources(this.clmType, "clmType");
            this.clmType.Name = "clmType";
            this.clmType.ReadOnly = true;
            this.clmType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmInstName
            //             
            resources.ApplyResources(this.clmInstName, "clmInstName");
            this.clmInstName.Name = "clmInstName";
            this.clmInstName.ReadOnly = true;
            this.clmInstName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSymbol
            //             
            resources.ApplyResources(this.clmSymbol, "clmSymbol");
            this.clmSymbol.Name = "clmSymbol";
            this.clmSymbol.ReadOnly = true;
            this.clmSymbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmDirection
            //             
            resources.ApplyResources(this.clmDirection, "clmDirection");
            this.clmDirection.Name = "clmDirection";
            this.clmDirection.ReadOnly = true;
            this.clmDirection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmTimeFrame
            //             
            resources.ApplyResources(this.clmTimeFrame, "clmTimeFrame");
            this.clmTimeFrame.Name = "clmTimeFrame";
            this.clmTimeFrame.ReadOnly = true;
            this.clmTimeFrame.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmEntryTime            
            //             
            dataGridViewCellStyle1.Format = "G";
            dataGridViewCellStyle1.NullValue = null;
            this.clmEntryTime.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.clmEntryTime, "clmEntryTime");
            this.clmEntryTime.Name = "clmEntryTime";
            this.clmEntryTime.ReadOnly = true;
            this.clmEntryTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmEntryReason
            //             
            resources.ApplyResources(this.clmEntryReason, "clmEntryReason");
            this.clmEntryReason.Name = "clmEntryReason";
            this.clmEntryReason.ReadOnly = true;
            this.clmEntryReason.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmEntryPrice
            //             
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmEntryPrice.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.clmEntryPrice, "clmEntryPrice");
            this.clmEntryPrice.Name = "clmEntryPrice";
            this.clmEntryPrice.ReadOnly = true;
            this.clmEntryPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmAvgPrice            
            //             
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmAvgPrice.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.clmAvgPrice, "clmAvgPrice");
            this.clmAvgPrice.Name = "clmAvgPrice";
            this.clmAvgPrice.ReadOnly = true;
            this.clmAvgPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmQuantity            
            //             
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.clmQuantity, "clmQuantity");
            this.clmQuantity.Name = "clmQuantity";
            this.clmQuantity.ReadOnly = true;
            this.clmQuantity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmCurrentValue            
            //             
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.clmCurrentValue.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.clmCurrentValue, "clmCurrentValue");
            this.clmCurrentValue.Name = "clmCurrentValue";
            this.clmCurrentValue.ReadOnly = true;
            this.clmCurrentValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmExitTime            
            //             
            dataGridViewCellStyle6.Format = "G";
            dataGridViewCellStyle6.NullValue = null;
            this.clmExitTime.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.clmExitTime, "clmExitTime");
            this.clmExitTime.Name = "clmExitTime";
            this.clmExitTime.ReadOnly = true;
            this.clmExitTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmExitReason
            //             
            resources.ApplyResources(this.clmExitReason, "clmExitReason");
            this.clmExitReason.Name = "clmExitReason";
            this.clmExitReason.ReadOnly = true;
            this.clmExitReason.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmExitPrice            
            //             
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmExitPrice.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.clmExitPrice, "clmExitPrice");
            this.clmExitPrice.Name = "clmExitPrice";
            this.clmExitPrice.ReadOnly = true;
            this.clmExitPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmExitAvgPrice            
            //             
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmExitAvgPrice.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.clmExitAvgPrice, "clmExitAvgPrice");
            this.clmExitAvgPrice.Name = "clmExitAvgPrice";
            this.clmExitAvgPrice.ReadOnly = true;
            this.clmExitAvgPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmVolume
            //             
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmVolume.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.clmVolume, "clmVolume");
            this.clmVolume.Name = "clmVolume";
            this.clmVolume.ReadOnly = true;
            this.clmVolume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmQuotePrice
            //             
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmQuotePrice.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.clmQuotePrice, "clmQuotePrice");
            this.clmQuotePrice.Name = "clmQuotePrice";
            this.clmQuotePrice.ReadOnly = true;
            // 
            // clmExitCurrency
            //             
            resources.ApplyResources(this.clmExitCurrency, "clmExitCurrency");
            this.clmExitCurrency.Name = "clmExitCurrency";
            this.clmExitCurrency.ReadOnly = true;
            this.clmExitCurrency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmOpenPL
            //             
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "F2";
            this.clmOpenPL.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.clmOpenPL, "clmOpenPL");
            this.clmOpenPL.Name = "clmOpenPL";
            this.clmOpenPL.ReadOnly = true;
            this.clmOpenPL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmClosedPL
            //             
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "F2";
            this.clmClosedPL.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.clmClosedPL, "clmClosedPL");
            this.clmClosedPL.Name = "clmClosedPL";
            this.clmClosedPL.ReadOnly = true;
            this.clmClosedPL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmCommission
            //             
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "F2";
            this.clmCommission.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.clmCommission, "clmCommission");
            this.clmCommission.Name = "clmCommission";
            this.clmCommission.ReadOnly = true;
            this.clmCommission.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSwap            
            //             
            dataGridViewCellStyle14.Format = "F2";
            this.clmSwap.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.clmSwap, "clmSwap");
            this.clmSwap.Name = "clmSwap";
            this.clmSwap.ReadOnly = true;
            this.clmSwap.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmComment
            //             
            resources.ApplyResources(this.clmComment, "clmComment");
            this.clmComment.Name = "clmComment";
            this.clmComment.ReadOnly = true;
            this.clmComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSnapShot
            //             
            resources.ApplyResources(this.clmSnapShot, "clmSnapShot");
            this.clmSnapShot.Name = "clmSnapShot";
            this.clmSnapShot.ReadOnly = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pnlGrid);
            this.Name = "CtlLeftOverTrades";
            this.Load += new System.EventHandler(this.CtlTrades_Load);
            this.VisibleChanged += new System.EventHandler(this.CtlLeftOverTrades_VisibleChanged);
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrades)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private ValbeZa.Controls.AlroniaDataGridViewWithFooter dgvTrades;
        private ValbeZa.Controls.AlroniaTimer timer;
        private Nevron.UI.WinForm.Controls.NContextMenu cntxMenu;
        private Nevron.UI.WinForm.Controls.NCommand cmdShowExecutionsList;
        private Nevron.UI.WinForm.Controls.NCommand cmdClose;
        private Nevron.UI.WinForm.Controls.NCommand cmdShowStates;
        private Nevron.UI.WinForm.Controls.NCommand cmdAssignTimeFrame;
        private Nevron.UI.WinForm.Controls.NCommand cmdStartStrategy;
        private Nevron.UI.WinForm.Controls.NCommand cmdExport2Excel;
        private Nevron.UI.WinForm.Controls.NCommand cmdReplaceInstrumentList;
        private Nevron.UI.WinForm.Controls.NCommand cmdCreateNewInstrumentList;
        private Nevron.UI.WinForm.Controls.NCommand cmdEditComment;
        private ValbeZa.Controls.Rtf.TextPopup txtPopup;
        private Nevron.UI.WinForm.Controls.NCommand cmdShowPLPercent;
        private Nevron.UI.WinForm.Controls.NCommand cmdEdit;
        private Nevron.UI.WinForm.Controls.NCommand cmdShowTrades;
        private Nevron.UI.WinForm.Controls.NCommand cmdCloseTrades;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExchange;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTimeFrame;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEntryTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEntryReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEntryPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAvgPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmCurrentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExitTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExitReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExitAvgPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmVolume;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmQuotePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExitCurrency;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOpenPL;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmClosedPL;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmCommission;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSwap;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmComment;
        private ValbeZa.Controls.AlroniaDataGridViewLinkColumn clmSnapShot;
    }
}
