namespace ValbeZa.TradingGui
{
    partial class CtlOrderManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlOrderManager));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ctlFilter = new global::ValbeZa.Controls.CtlDateRangeFilter();
            this.lccOrders = new global::ValbeZa.Controls.AlroniaLinkedChartControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btHide = new Nevron.UI.WinForm.Controls.NButton();
            this.dgvOrders = new global::ValbeZa.Controls.AlroniaDataGridView();
            this.gvContextMenu = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.cmdReplace = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCancelOrder = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCancelAllOrder = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCancelOrderForce = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdShowExecutionList = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdActiveOrdersOnly = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdAssignTimeFrame = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCreateOCOGroup = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCreateOROGroup = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdCreateIfDoneGroup = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdRemoveOCOGroup = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdRemoveOROGroup = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdRemoveIfDone = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdExport2Excel = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdConnectWithChart = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdEdit = new Nevron.UI.WinForm.Controls.NCommand();
            this.cmdReplaceInstrumentList = new Nevron.UI.WinForm.Controls.NCommand();
            this.clmSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCreationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLastChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTimeFrame = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIsProposal = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmOrderAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFilledQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStopPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAvgFillPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGtd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOCOGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmORO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIfDone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmComboStrategy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInternalId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmExternalId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmToken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCancel = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tableLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.ctlFilter, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lccOrders, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // ctlFilter
            // 
            this.ctlFilter.AllowConnectToChart = true;
            resources.ApplyResources(this.ctlFilter, "ctlFilter");
            this.ctlFilter.FilterType = default(global::ValbeZa.Plugins.DateRangeFilterType);
            this.ctlFilter.FilterTypeItems = new global::ValbeZa.Plugins.DateRangeFilterType[0];
            this.ctlFilter.IsFilterByTypeVisible = false;
            this.ctlFilter.Name = "ctlFilter";
            this.ctlFilter.ShowAccounts = true;
            this.ctlFilter.ApplyFilter += new System.EventHandler(this.OnApplyFilter);
            this.ctlFilter.ConnectToChart += new System.EventHandler(this.OnConnectToChart);
            // 
            // lccOrders
            // 
            this.lccOrders.ChartTradeMarkersViewMode = global::ValbeZa.Plugins.ChartTradeMarkersViewMode.All;
            resources.ApplyResources(this.lccOrders, "lccOrders");
            this.lccOrders.IsExpanded = false;
            this.lccOrders.Name = "lccOrders";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btHide);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btHide
            // 
            resources.ApplyResources(this.btHide, "btHide");
            this.btHide.Name = "btHide";
            this.btHide.UseVisualStyleBackColor = true;
            this.btHide.Click += new System.EventHandler(this.btHide_Click);
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AllowUserToOrderColumns = true;
            this.dgvOrders.AllowUserToResizeRows = false;
            this.dgvOrders.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvOrders.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSymbol,
            this.clmInstName,
            this.clmExchange,
            this.clmCreationDate,
            this.clmLastChange,
            this.clmName,
            this.clmTimeFrame,
            this.clmType,
            this.clmMode,
            this.clmState,
            this.clmIsProposal,
            this.clmOrderAction,
            this.clmQuantity,
            this.clmFilledQuantity,
            this.clmPrice,
            this.clmStopPrice,
            this.clmAvgFillPrice,
            this.clmAccount,
            this.clmTif,
            this.clmGtd,
            this.clmOCOGroup,
            this.clmORO,
            this.clmIfDone,
            this.clmComboStrategy,
            this.clmInternalId,
            this.clmExternalId,
            this.clmToken,
            this.clmCancel});
            resources.ApplyResources(this.dgvOrders, "dgvOrders");
            this.dgvOrders.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrders.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.ShowCellErrors = false;
            this.dgvOrders.ShowEditingIcon = false;
            this.dgvOrders.ShowRowErrors = false;
            this.dgvOrders.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvOrdersCellClick);
            this.dgvOrders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvOrdersCellDoubleClick);
            this.dgvOrders.SelectionChanged += new System.EventHandler(this.DgvOrdersSelectionChanged);
            this.dgvOrders.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.DgvOrdersSortCompare);
            this.dgvOrders.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.CtnConnectChartQueryContinueDrag);
            this.dgvOrders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DgvOrdersMouseUp);
            // 
            // gvContextMenu
            // 
            this.gvContextMenu.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.cmdReplace,
            this.cmdCancelOrder,
            this.cmdCancelAllOrder,
            this.cmdCancelOrderForce,
            this.cmdShowExecutionList,
            this.cmdActiveOrdersOnly,
            this.cmdAssignTimeFrame,
            this.cmdCreateOCOGroup,
            this.cmdCreateOROGroup,
            this.cmdCreateIfDoneGroup,
            this.cmdRemoveOCOGroup,
            this.cmdRemoveOROGroup,
            this.cmdRemoveIfDone,
            this.cmdExport2Excel,
            this.cmdConnectWithChart,
            this.cmdEdit,
            this.cmdReplaceInstrumentList});
            this.gvContextMenu.Showing += new System.ComponentModel.CancelEventHandler(this.GvContextMenuShowing);
            // 
            // cmdReplace
            // 
            this.cmdReplace.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg4;
            this.cmdReplace.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdReplaceClick);
            // 
            // cmdCancelOrder
            // 
            this.cmdCancelOrder.Properties.BeginGroup = true;
            this.cmdCancelOrder.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg5;
            this.cmdCancelOrder.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCancelOrderClick);
            // 
            // cmdCancelAllOrder
            // 
            this.cmdCancelAllOrder.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg6;
            this.cmdCancelAllOrder.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCancelAllOrderClick);
            // 
            // cmdCancelOrderForce
            // 
            this.cmdCancelOrderForce.Properties.BeginGroup = true;
            this.cmdCancelOrderForce.Properties.Text = resources.GetString("resource.Text");
            this.cmdCancelOrderForce.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCancelOrderForceClick);
            // 
            // cmdShowExecutionList
            // 
            this.cmdShowExecutionList.Properties.BeginGroup = true;
            this.cmdShowExecutionList.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg7;
            this.cmdShowExecutionList.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdShowExecutionListClick);
            // 
            // cmdActiveOrdersOnly
            // 
            this.cmdActiveOrdersOnly.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg8;
            this.cmdActiveOrdersOnly.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdActiveOrdersOnlyClick);
            // 
            // cmdAssignTimeFrame
            // 
            this.cmdAssignTimeFrame.Properties.Text = resources.GetString("resource.Text1");
            this.cmdAssignTimeFrame.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdAssignTimeFrameClick);
            // 
            // cmdCreateOCOGroup
            // 
            this.cmdCreateOCOGroup.Enabled = false;
            this.cmdCreateOCOGroup.Properties.BeginGroup = true;
            this.cmdCreateOCOGroup.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg9;
            this.cmdCreateOCOGroup.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCreateOcoGroupClick);
            // 
            // cmdCreateOROGroup
            // 
            this.cmdCreateOROGroup.Enabled = false;
            this.cmdCreateOROGroup.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg32;
            this.cmdCreateOROGroup.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCreateOroGroupClick);
            // 
            // cmdCreateIfDoneGroup
            // 
            this.cmdCreateIfDoneGroup.Enabled = false;
            this.cmdCreateIfDoneGroup.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg10;
            this.cmdCreateIfDoneGroup.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdCreateIfDoneGroupClick);
            // 
            // cmdRemoveOCOGroup
            // 
            this.cmdRemoveOCOGroup.Enabled = false;
            this.cmdRemoveOCOGroup.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg11;
            this.cmdRemoveOCOGroup.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdRemoveOcoGroupClick);
            // 
            // cmdRemoveOROGroup
            // 
            this.cmdRemoveOROGroup.Enabled = false;
            this.cmdRemoveOROGroup.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg33;
            this.cmdRemoveOROGroup.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdRemoveOroGroupClick);
            // 
            // cmdRemoveIfDone
            // 
            this.cmdRemoveIfDone.Enabled = false;
            this.cmdRemoveIfDone.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg12;
            this.cmdRemoveIfDone.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdRemoveIfDoneClick);
            // 
            // cmdExport2Excel
            // 
            this.cmdExport2Excel.Properties.BeginGroup = true;
            this.cmdExport2Excel.Properties.Text = resources.GetString("resource.Text2");
            this.cmdExport2Excel.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdExport2ExcelClick);
            // 
            // cmdConnectWithChart
            // 
            this.cmdConnectWithChart.Properties.BeginGroup = true;
            this.cmdConnectWithChart.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg34;
            this.cmdConnectWithChart.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdConnectWithChartClick);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Properties.Text = resources.GetString("resource.Text3");
            this.cmdEdit.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CmdEditClick);
            // 
            // cmdReplaceInstrumentList
            // 
            this.cmdReplaceInstrumentList.Properties.Text = global::ValbeZa.TradingGui.Properties.Resources.Str_CtlOrderManager_CmdReplaceInstrumentList_Text;
            // 
            // clmSymbol
            // 
            this.clmSymbol.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg13;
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
            // clmCreationDate
            // 
            dataGridViewCellStyle1.Format = "G";
            dataGridViewCellStyle1.NullValue = null;
            this.clmCreationDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmCreationDate.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg14;
            resources.ApplyResources(this.clmCreationDate, "clmCreationDate");
            this.clmCreationDate.Name = "clmCreationDate";
            this.clmCreationDate.ReadOnly = true;
            // 
            // clmLastChange
            // 
            dataGridViewCellStyle2.Format = "G";
            dataGridViewCellStyle2.NullValue = null;
            this.clmLastChange.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmLastChange.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg15;
            resources.ApplyResources(this.clmLastChange, "clmLastChange");
            this.clmLastChange.Name = "clmLastChange";
            this.clmLastChange.ReadOnly = true;
            // 
            // clmName
            // 
            this.clmName.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg16;
            resources.ApplyResources(this.clmName, "clmName");
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            // 
            // clmTimeFrame
            // 
            this.clmTimeFrame.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg17;
            resources.ApplyResources(this.clmTimeFrame, "clmTimeFrame");
            this.clmTimeFrame.Name = "clmTimeFrame";
            this.clmTimeFrame.ReadOnly = true;
            // 
            // clmType
            // 
            this.clmType.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg18;
            resources.ApplyResources(this.clmType, "clmType");
            this.clmType.Name = "clmType";
            this.clmType.ReadOnly = true;
            // 
            // clmMode
            // 
            this.clmMode.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg19;
            resources.ApplyResources(this.clmMode, "clmMode");
            this.clmMode.Name = "clmMode";
            this.clmMode.ReadOnly = true;
            // 
            // clmState
            // 
            this.clmState.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg20;
            resources.ApplyResources(this.clmState, "clmState");
            this.clmState.Name = "clmState";
            this.clmState.ReadOnly = true;
            // 
            // clmIsProposal
            // 
            this.clmIsProposal.FillWeight = 35F;
            this.clmIsProposal.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg21;
            this.clmIsProposal.Name = "clmIsProposal";
            this.clmIsProposal.ReadOnly = true;
            resources.ApplyResources(this.clmIsProposal, "clmIsProposal");
            // 
            // clmOrderAction
            // 
            this.clmOrderAction.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg22;
            resources.ApplyResources(this.clmOrderAction, "clmOrderAction");
            this.clmOrderAction.Name = "clmOrderAction";
            this.clmOrderAction.ReadOnly = true;
            // 
            // clmQuantity
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmQuantity.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmQuantity.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg23;
            resources.ApplyResources(this.clmQuantity, "clmQuantity");
            this.clmQuantity.Name = "clmQuantity";
            this.clmQuantity.ReadOnly = true;
            // 
            // clmFilledQuantity
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmFilledQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.clmFilledQuantity, "clmFilledQuantity");
            this.clmFilledQuantity.Name = "clmFilledQuantity";
            this.clmFilledQuantity.ReadOnly = true;
            // 
            // clmPrice
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmPrice.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmPrice.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg24;
            resources.ApplyResources(this.clmPrice, "clmPrice");
            this.clmPrice.Name = "clmPrice";
            this.clmPrice.ReadOnly = true;
            // 
            // clmStopPrice
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmStopPrice.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmStopPrice.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg25;
            resources.ApplyResources(this.clmStopPrice, "clmStopPrice");
            this.clmStopPrice.Name = "clmStopPrice";
            this.clmStopPrice.ReadOnly = true;
            // 
            // clmAvgFillPrice
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmAvgFillPrice.DefaultCellStyle = dataGridViewCellStyle7;
            this.clmAvgFillPrice.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg26;
            resources.ApplyResources(this.clmAvgFillPrice, "clmAvgFillPrice");
            this.clmAvgFillPrice.Name = "clmAvgFillPrice";
            this.clmAvgFillPrice.ReadOnly = true;
            // 
            // clmAccount
            // 
            this.clmAccount.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg27;
            resources.ApplyResources(this.clmAccount, "clmAccount");
            this.clmAccount.Name = "clmAccount";
            this.clmAccount.ReadOnly = true;
            // 
            // clmTif
            // 
            resources.ApplyResources(this.clmTif, "clmTif");
            this.clmTif.Name = "clmTif";
            this.clmTif.ReadOnly = true;
            // 
            // clmGtd
            // 
            resources.ApplyResources(this.clmGtd, "clmGtd");
            this.clmGtd.Name = "clmGtd";
            this.clmGtd.ReadOnly = true;
            // 
            // clmOCOGroup
            // 
            resources.ApplyResources(this.clmOCOGroup, "clmOCOGroup");
            this.clmOCOGroup.Name = "clmOCOGroup";
            this.clmOCOGroup.ReadOnly = true;
            // 
            // clmORO
            // 
            resources.ApplyResources(this.clmORO, "clmORO");
            this.clmORO.Name = "clmORO";
            this.clmORO.ReadOnly = true;
            // 
            // clmIfDone
            // 
            resources.ApplyResources(this.clmIfDone, "clmIfDone");
            this.clmIfDone.Name = "clmIfDone";
            this.clmIfDone.ReadOnly = true;
            // 
            // clmComboStrategy
            // 
            resources.ApplyResources(this.clmComboStrategy, "clmComboStrategy");
            this.clmComboStrategy.Name = "clmComboStrategy";
            this.clmComboStrategy.ReadOnly = true;
            // 
            // clmInternalId
            // 
            resources.ApplyResources(this.clmInternalId, "clmInternalId");
            this.clmInternalId.Name = "clmInternalId";
            this.clmInternalId.ReadOnly = true;
            // 
            // clmExternalId
            // 
            resources.ApplyResources(this.clmExternalId, "clmExternalId");
            this.clmExternalId.Name = "clmExternalId";
            this.clmExternalId.ReadOnly = true;
            // 
            // clmToken
            // 
            this.clmToken.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg29;
            resources.ApplyResources(this.clmToken, "clmToken");
            this.clmToken.Name = "clmToken";
            this.clmToken.ReadOnly = true;
            // 
            // clmCancel
            // 
            this.clmCancel.HeaderText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg30;
            resources.ApplyResources(this.clmCancel, "clmCancel");
            this.clmCancel.Name = "clmCancel";
            this.clmCancel.ReadOnly = true;
            this.clmCancel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmCancel.Text = "X";
            this.clmCancel.ToolTipText = global::ValbeZa.TradingGui.Properties.Resources.CtlOrderManager_msg5;
            this.clmCancel.UseColumnTextForButtonValue = true;
            // 
            // CtlOrderManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CtlOrderManager";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private global::ValbeZa.Controls.AlroniaDataGridView dgvOrders;
        private Nevron.UI.WinForm.Controls.NContextMenu gvContextMenu;
        private Nevron.UI.WinForm.Controls.NCommand cmdCancelOrder;
        private Nevron.UI.WinForm.Controls.NCommand cmdCancelAllOrder;
        private Nevron.UI.WinForm.Controls.NCommand cmdActiveOrdersOnly;
        private Nevron.UI.WinForm.Controls.NCommand cmdShowExecutionList;
        private Nevron.UI.WinForm.Controls.NCommand cmdReplace;
        private Nevron.UI.WinForm.Controls.NCommand cmdCreateOCOGroup;
        private Nevron.UI.WinForm.Controls.NCommand cmdCreateIfDoneGroup;
        private Nevron.UI.WinForm.Controls.NCommand cmdRemoveOCOGroup;
        private Nevron.UI.WinForm.Controls.NCommand cmdRemoveIfDone;
        private System.Windows.Forms.Panel panel1;
        private Nevron.UI.WinForm.Controls.NButton btHide;
        private Nevron.UI.WinForm.Controls.NCommand cmdExport2Excel;
        private Nevron.UI.WinForm.Controls.NCommand cmdCreateOROGroup;
        private Nevron.UI.WinForm.Controls.NCommand cmdRemoveOROGroup;
        private Nevron.UI.WinForm.Controls.NCommand cmdConnectWithChart;
        private global::ValbeZa.Controls.CtlDateRangeFilter ctlFilter;
        private Nevron.UI.WinForm.Controls.NCommand cmdAssignTimeFrame;
        private Nevron.UI.WinForm.Controls.NCommand cmdEdit;
        private Nevron.UI.WinForm.Controls.NCommand cmdCancelOrderForce;
        private global::ValbeZa.Controls.AlroniaLinkedChartControl lccOrders;
        private Nevron.UI.WinForm.Controls.NCommand cmdReplaceInstrumentList;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExchange;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmCreationDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLastChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTimeFrame;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmState;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmIsProposal;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOrderAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFilledQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStopPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAvgFillPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTif;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmGtd;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOCOGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmORO;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmIfDone;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmComboStrategy;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInternalId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmExternalId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmToken;
        private System.Windows.Forms.DataGridViewButtonColumn clmCancel;
    }
}
