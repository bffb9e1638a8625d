using ValbeZa.Controls;
using ValbeZa.Controls.DataGridViewWithGrouping;
using ValbeZa.Controls.Renderers;
using ValbeZa.Plugins;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Windows.Forms;

namespace NotesUi
{
    sealed partial class NotesControl
    {
        private System.ComponentModel.IContainer components = null;

        private DataGridViewGrouping grdMain;
        private DataGridViewTextBoxColumn ColumnEditGroup;
        private DataGridViewTextBoxColumn ColumnGroup;
        private AlroniaTimer TickTimer;
        private NContextMenu cmenuMain;
        private NCommand tsbDelete;
        private NCommand tsbStyle;
        private NCommand itemEdit;
        private NCommand tsbCreate;
        private NCommand tsbRemoveGroup;
        private AlroniaExpander GroupByExpander;
        private System.Windows.Forms.Label symbolInputBox;
        private CtlInstrumentInput deleteButton;
        private NGroupBox groupBox1;
        private NGroupBox groupBox2;
        private RadioButton chkAscending;
        private RadioButton chkDecending;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdMain = new ValbeZa.Controls.DataGridViewWithGrouping.DataGridViewGrouping();
            this.ColumnEditGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TickTimer = new ValbeZa.Controls.AlroniaTimer(this.components);
            this.cmenuMain = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.tsbDelete = new Nevron.UI.WinForm.Controls.NCommand();
            this.itemEdit = new Nevron.UI.WinForm.Controls.NCommand();
            this.tsbCreate = new Nevron.UI.WinForm.Controls.NCommand();
            this.tsbStyle = new Nevron.UI.WinForm.Controls.NCommand();
            this.tsbRemoveGroup = new Nevron.UI.WinForm.Controls.NCommand();
            this.GroupByExpander = new ValbeZa.Controls.AlroniaExpander();
            this.symbolInputBox = new System.Windows.Forms.Label();
            this.deleteButton = new ValbeZa.Controls.CtlInstrumentInput();
            this.groupBox1 = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.groupBox2 = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.chkAscending = new System.Windows.Forms.RadioButton();
            this.chkDecending = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Name = "grdMain";
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.OnCellBeginEdit);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEndEdit);
            this.grdMain.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.OnCellValidating);
            this.grdMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            // 
            // ColumnEditGroup
            // 
            this.ColumnEditGroup.HeaderText = "GV_SELECT";
            this.ColumnEditGroup.Name = "ColumnEditGroup";
            this.ColumnEditGroup.ReadOnly = true;
            this.ColumnEditGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEditGroup.Visible = false;
            // 
            // ColumnGroup
            // 
            this.ColumnGroup.HeaderText = "";
            this.ColumnGroup.Name = "ColumnGroup";
            this.ColumnGroup.ReadOnly = true;
            this.ColumnGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnGroup.Width = 250;
            // 
            // TickTimer
            // 
            this.TickTimer.Interval = 4000;
            this.TickTimer.Tick += new System.EventHandler(this.OnTimerElapsed);
            // 
            // cmenuMain
            // 
            this.cmenuMain.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmenuMain.BorderWidth = 0;
            this.cmenuMain.HotKeyPrefix = Nevron.UI.HotKeyPrefix.Hide;
            this.cmenuMain.Image = null;
            this.cmenuMain.Size = new System.Drawing.Size(100, 24);
            this.cmenuMain.SubMenuArrow.ArrowColor = System.Drawing.Color.Empty;
            this.cmenuMain.SubMenuArrow.BackColor = System.Drawing.Color.Transparent;
            this.cmenuMain.SubMenuArrow.BorderColors = null;
            this.cmenuMain.SubMenuArrow.BorderWidth = 1;
            this.cmenuMain.Submenu.ClosePopupOnMouseClick = false;
            this.cmenuMain.Submenu.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.tsbDelete,
            this.itemEdit,
            this.tsbCreate,
            this.tsbStyle,
            this.tsbRemoveGroup});
            this.cmenuMain.Command += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmenuMain_Command);
            this.cmenuMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmenuMain_MouseClick);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Tag = "Delete";
            this.tsbDelete.Text = "Delete note";
            // 
            // itemEdit
            // 
            this.itemEdit.Name = "itemEdit";
            this.itemEdit.Tag = "Edit";
            this.itemEdit.Text = "Edit note";
            // 
            // tsbCreate
            // 
            this.tsbCreate.Name = "tsbCreate";
            this.tsbCreate.Tag = "Create";
            this.tsbCreate.Text = "New note...";
            // 
            // tsbStyle
            // 
            this.tsbStyle.CheckOnClick = true;
            this.tsbStyle.Name = "tsbStyle";
            this.tsbStyle.Tag = "Style";
            this.tsbStyle.Text = "Toggle Blackboard style";
            // 
            // tsbRemoveGroup
            // 
            this.tsbRemoveGroup.Name = "tsbRemoveGroup";
            this.tsbRemoveGroup.Tag = "RemoveGroup";
            this.tsbRemoveGroup.Text = "Remove selected Notes group";
            // 
            // GroupByExpander
            // 
            this.GroupByExpander.BackColor = System.Drawing.Color.Transparent;
            this.GroupByExpander.Compact = false;
            this.GroupByExpander.ExpandChildOnHeaderClick = true;
            this.GroupByExpander.ExpanderMode = ValbeZa.Controls.ExpanderModes.Link;
            this.GroupByExpander.GridHLevel = 16;
            this.GroupByExpander.GridStep = 16;
            this.GroupByExpander.GridVLevel = 16;
            this.GroupByExpander.IsCollapsed = true;
            this.GroupByExpander.Location = new System.Drawing.Point(2, 54);
            this.GroupByExpander.MinimumSize = new System.Drawing.Size(0, 16);
            this.GroupByExpander.Name = "GroupByExpander";
            this.GroupByExpander.Text = "";
            this.GroupByExpander.Renderer = new ValbeZa.Controls.Renderers.AlroniaExpanderRenderer();
            this.GroupByExpander.Size = new System.Drawing.Size(206, 500);
            this.GroupByExpander.StateChangedCommand = ValbeZa.Controls.ExpanderStateChangedCommand.CollapsedToHeight;
            this.GroupByExpander.TabIndex = 1;
            this.GroupByExpander.VisibilityMode = ValbeZa.Controls.ExpanderVisibilityMode.ShowChildLayout;
            // 
            // symbolInputBox
            // 
            this.symbolInputBox.AutoSize = true;
            this.symbolInputBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.symbolInputBox.ForeColor = System.Drawing.Color.Silver;
            this.symbolInputBox.Location = new System.Drawing.Point(14, 33);
            this.symbolInputBox.Name = "symbolInputBox";
            this.symbolInputBox.Size = new System.Drawing.Size(144, 17);
            this.symbolInputBox.TabIndex = 4;
            this.symbolInputBox.Text = "Filter by symbol";
            // 
            // deleteButton
            // 
            this.deleteButton.ActiveControl = ValbeZa.Controls.InstrumentInputControl.InstrumentId;
            this.deleteButton.AllowUserControlSelect = true;
            this.deleteButton.BackColor = System.Drawing.Color.Transparent;
            this.deleteButton.EnableFutureInput = true;
            this.deleteButton.EnableStrategyInput = false;
            this.deleteButton.InstrumentType = ValbeZa.Controls.InstumentInputType.All;
            this.deleteButton.IsFlat = true;
            this.deleteButton.Location = new System.Drawing.Point(5, 9);
            this.deleteButton.Name = null;
            this.deleteButton.ShowButton = true;
            this.deleteButton.ShowCommandButtons = true;
            this.deleteButton.Size = new System.Drawing.Size(199, 25);
            this.deleteButton.TabIndex = 0;
            this.deleteButton.InstrumentSelected += new System.EventHandler<ValbeZa.Plugins.SInstrumentEventArgs>(this.OnInstrumentInputSelected);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.BorderColors = null;
            this.groupBox1.Location = new System.Drawing.Point(211, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Nevron.GraphicsCore.NMargins(4);
            this.groupBox1.Size = new System.Drawing.Size(2, 500);
            this.groupBox1.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.BorderColors = null;
            this.groupBox2.Location = new System.Drawing.Point(2, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Nevron.GraphicsCore.NMargins(4);
            this.groupBox2.Size = new System.Drawing.Size(205, 48);
            this.groupBox2.TabIndex = 7;
            // 
            // chkAscending
            // 
            this.chkAscending.AutoSize = true;
            this.chkAscending.Checked = true;
            this.chkAscending.Location = new System.Drawing.Point(12, 60);
            this.chkAscending.Name = "chkAscending";
            this.chkAscending.Size = new System.Drawing.Size(79, 17);
            this.chkAscending.TabIndex = 8;
            this.chkAscending.TabStop = true;
            this.chkAscending.Text = "Ascending";
            this.chkAscending.UseVisualStyleBackColor = true;
            this.chkAscending.CheckedChanged += new System.EventHandler(this.OnSortOrderChanged);
            // 
            // chkDecending
            // 
            this.chkDecending.AutoSize = true;
            this.chkDecending.Location = new System.Drawing.Point(110, 60);
            this.chkDecending.Name = "chkDecending";
            this.chkDecending.Size = new System.Drawing.Size(86, 17);
            this.chkDecending.TabIndex = 9;
            this.chkDecending.Text = "Decending";
            this.chkDecending.UseVisualStyleBackColor = true;
            this.chkDecending.CheckedChanged += new System.EventHandler(this.OnSortOrderChanged);
            // 
            // NotesControl
            // 
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.chkDecending);
            this.Controls.Add(this.chkAscending);
            this.Controls.Add(this.symbolInputBox);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.GroupByExpander);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "NotesControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
