/*
 * Lays out a user control of two data grids side by side. A narrow middle column between them
 * holds move up, move down and remove buttons above a bottom-up flow panel. Click, double-click
 * and size-change events are wired to empty virtual handlers, so a derived view supplies all
 * behaviour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Helper;
using ValbeZa.Controls;


namespace ValbeZa.API.ScanningEscort
{
    internal partial class ScanToolsView : UserControl
    {
        /// <summary>
        /// InitializeToolbox runs after InitializeComponent, so the grids and buttons already exist
        /// when it is called.
        /// </summary>
        public ScanToolsView()
        {
            InitializeComponent();
            InitializeToolbox();
        }

        /// <summary>
        /// Grid columns bind through DataPropertyName, so row objects need LeftBrace and LeftValues
        /// for the left grid and RightValues and RightBrace for the right grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanToolsView));
            this.tlpToolsContainer = new System.Windows.Forms.TableLayoutPanel();
            this.btnMoveDown = new Nevron.UI.WinForm.Controls.NButton();
            this.btnMoveUp = new Nevron.UI.WinForm.Controls.NButton();
            this.btnRemove = new Nevron.UI.WinForm.Controls.NButton();
            this.pnlComparations = new System.Windows.Forms.FlowLayoutPanel();
            this.dgvLeft = new ValbeZa.Controls.AlroniaDataGridView();
            this.clmLeftBraket = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.clmLeftData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvRight = new ValbeZa.Controls.AlroniaDataGridView();
            this.pnlBackground = new ValbeZa.Controls.AlroniaWinFormsPanel();
            this.clmRightData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRightBraket = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.clmOperation = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.alroniaDataGridViewComboBoxColumn1 = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.alroniaDataGridViewComboBoxColumn2 = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.alroniaDataGridViewComboBoxColumn3 = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.cbShowRowNumbers = new ValbeZa.Controls.AlroniaCheckBox();
            this.tlpToolsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRight)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpToolsContainer
            // 
            this.tlpToolsContainer.ColumnCount = 3;
            this.tlpToolsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpToolsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlpToolsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpToolsContainer.Controls.Add(this.btnMoveDown, 0, 2);
            this.tlpToolsContainer.Controls.Add(this.btnMoveUp, 0, 1);
            this.tlpToolsContainer.Controls.Add(this.dgvLeft, 0, 0);
            this.tlpToolsContainer.Controls.Add(this.btnRemove, 0, 4);
            this.tlpToolsContainer.Controls.Add(this.dgvRight, 2, 0);
            this.tlpToolsContainer.Controls.Add(this.pnlComparations, 1, 1);
            this.tlpToolsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpToolsContainer.Location = new System.Drawing.Point(0, 0);
            this.tlpToolsContainer.Name = "tlpToolsContainer";
            this.tlpToolsContainer.RowCount = 5;
            this.tlpToolsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolsContainer.Size = new System.Drawing.Size(458, 354);
            this.tlpToolsContainer.TabIndex = 9;
            this.tlpToolsContainer.SizeChanged += new System.EventHandler(this.PnlToolsContainerSizeChanged);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.ButtonStyle = Nevron.UI.WinForm.Controls.EButtonStyle.Office2007;
            this.btnMoveDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnMoveDown.LayoutMode = Nevron.UI.WinForm.Controls.ELayoutMode.Image;
            this.btnMoveDown.Location = new System.Drawing.Point(199, 170);
            this.btnMoveDown.MaximumSize = new System.Drawing.Size(35, 22);
            this.btnMoveDown.MinimumSize = new System.Drawing.Size(35, 22);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(35, 22);
            this.btnMoveDown.TabIndex = 23;
            this.btnMoveDown.Text = "▼";
            this.btnMoveDown.Click += new System.EventHandler(this.BtnMoveDownClick);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.ButtonStyle = Nevron.UI.WinForm.Controls.EButtonStyle.Office2007;
            this.btnMoveUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMoveUp.LayoutMode = Nevron.UI.WinForm.Controls.ELayoutMode.Image;
            this.btnMoveUp.Location = new System.Drawing.Point(199, 144);
            this.btnMoveUp.MaximumSize = new System.Drawing.Size(35, 22);
            this.btnMoveUp.MinimumSize = new System.Drawing.Size(35, 22);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(35, 20);
            this.btnMoveUp.TabIndex = 22;
            this.btnMoveUp.Text = "▲";
            this.btnMoveUp.Click += new System.EventHandler(this.BtnMoveUpClick);
            // 
            // btnRemove
            // 
            this.btnRemove.ButtonStyle = Nevron.UI.WinForm.Controls.EButtonStyle.Office2007;
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRemove.ImageSizeLarge = new System.Drawing.Size(28, 28);
            this.btnRemove.ImageSizeNormal = new System.Drawing.Size(18, 18);
            this.btnRemove.ImageSizeSmall = new System.Drawing.Size(16, 16);
            this.btnRemove.LayoutMode = Nevron.UI.WinForm.Controls.ELayoutMode.Image;
            this.btnRemove.Location = new System.Drawing.Point(199, 199);
            this.btnRemove.MaximumSize = new System.Drawing.Size(35, 35);
            this.btnRemove.MinimumSize = new System.Drawing.Size(35, 35);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(35, 35);
            this.btnRemove.TabIndex = 24;
            this.btnRemove.Text = "X";
            this.btnRemove.UrlImageActiveNormal = "[%AppInstallFolder%]\\API\\Resources\\Escort\\StatusIcons\\Remove.png";
            this.btnRemove.UrlImageDisabledNormal = "[%AppInstallFolder%]\\API\\Resources\\Escort\\StatusIcons\\Remove.png";
            this.btnRemove.UrlImageNormalNormal = "[%AppInstallFolder%]\\API\\Resources\\Escort\\StatusIcons\\Remove.png";
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
            // 
            // pnlComparations
            // 
            this.pnlComparations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComparations.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.pnlComparations.Location = new System.Drawing.Point(196, 109);
            this.pnlComparations.Name = "pnlComparations";
            this.pnlComparations.Size = new System.Drawing.Size(41, 82);
            this.pnlComparations.TabIndex = 9;
            this.pnlComparations.WrapContents = false;
            // 
            // dgvLeft
            // 
            this.dgvLeft.AllowUserToAddRows = false;
            this.dgvLeft.AllowUserToDeleteRows = false;
            this.dgvLeft.AllowUserToResizeRows = false;
            this.dgvLeft.BackgroundColor = System.Drawing.Color.White;
            this.dgvLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLeft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLeft.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmLeftBraket,
            this.clmLeftData});
            this.dgvLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLeft.Editable = true;
            this.dgvLeft.Location = new System.Drawing.Point(3, 3);
            this.dgvLeft.Name = "dgvLeft";
            this.dgvLeft.OnlyScaleDownLargeImages = false;
            this.dgvLeft.ReadOnly = true;
            this.dgvLeft.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tlpToolsContainer.SetRowSpan(this.dgvLeft, 4);
            this.dgvLeft.Size = new System.Drawing.Size(190, 348);
            this.dgvLeft.TabIndex = 11;
            this.dgvLeft.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCellMouseDoubleClick);
            // 
            // clmLeftBraket
            // 
            resources.ApplyResources(this.clmLeftBraket, "clmLeftBraket");
            this.clmLeftBraket.DataPropertyName = "LeftBrace";
            this.clmLeftBraket.Name = "clmLeftBraket";
            this.clmLeftBraket.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmLeftBraket.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmLeftBraket.Width = 50;
            // 
            // clmLeftData
            // 
            this.clmLeftData.DataPropertyName = "LeftValues";
            resources.ApplyResources(this.clmLeftData, "clmLeftData");
            this.clmLeftData.Name = "clmLeftData";
            this.clmLeftData.ReadOnly = true;
            // 
            // dgvRight
            // 
            this.dgvRight.AllowUserToAddRows = false;
            this.dgvRight.AllowUserToDeleteRows = false;
            this.dgvRight.AllowUserToResizeRows = false;
            this.dgvRight.BackgroundColor = System.Drawing.Color.White;
            this.dgvRight.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRight.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmRightData,
            this.clmRightBraket});
            this.dgvRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRight.Editable = true;
            this.dgvRight.Location = new System.Drawing.Point(240, 3);
            this.dgvRight.Name = "dgvRight";
            this.dgvRight.OnlyScaleDownLargeImages = false;
            this.dgvRight.ReadOnly = true;
            this.dgvRight.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tlpToolsContainer.SetRowSpan(this.dgvRight, 4);
            this.dgvRight.Size = new System.Drawing.Size(215, 348);
            this.dgvRight.TabIndex = 12;
            // 
            // clmOperation
            // 
            this.clmOperation.DataPropertyName = "Operation";
            this.clmOperation.FillWeight = 50F;
            resources.ApplyResources(this.clmOperation, "clmOperation");
            this.clmOperation.Name = "clmOperation";
            this.clmOperation.ReadOnly = true;
            this.clmOperation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmOperation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmOperation.Width = 50;
            // 
            // clmRightData
            // 
            this.clmRightData.DataPropertyName = "RightValues";
            resources.ApplyResources(this.clmRightData, "clmRightData");
            this.clmRightData.Name = "clmRightData";
            this.clmRightData.ReadOnly = true;
            // 
            // clmRightBraket
            // 
            this.clmRightBraket.DataPropertyName = "RightBrace";
            this.clmRightBraket.FillWeight = 50F;
            resources.ApplyResources(this.clmRightBraket, "clmRightBraket");
            this.clmRightBraket.Name = "clmRightBraket";
            this.clmRightBraket.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmRightBraket.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmRightBraket.Width = 50;
            // 
            // alroniaDataGridViewComboBoxColumn1
            // 
            this.alroniaDataGridViewComboBoxColumn1.DataPropertyName = "Phase";
            this.alroniaDataGridViewComboBoxColumn1.FillWeight = 50F;
            resources.ApplyResources(this.alroniaDataGridViewComboBoxColumn1, "clmOperation");
            this.alroniaDataGridViewComboBoxColumn1.Name = "alroniaDataGridViewComboBoxColumn1";
            this.alroniaDataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.alroniaDataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.alroniaDataGridViewComboBoxColumn1.Width = 50;
            // 
            // alroniaDataGridViewComboBoxColumn2
            // 
            this.alroniaDataGridViewComboBoxColumn2.DataPropertyName = "LeftBrace";
            this.alroniaDataGridViewComboBoxColumn2.FillWeight = 70F;
            resources.ApplyResources(this.alroniaDataGridViewComboBoxColumn2, "clmLeftBraket");
            this.alroniaDataGridViewComboBoxColumn2.Name = "alroniaDataGridViewComboBoxColumn2";
            this.alroniaDataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.alroniaDataGridViewComboBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.alroniaDataGridViewComboBoxColumn2.Width = 50;
            // 
            // alroniaDataGridViewComboBoxColumn3
            // 
            this.alroniaDataGridViewComboBoxColumn3.DataPropertyName = "RightBrace";
            this.alroniaDataGridViewComboBoxColumn3.FillWeight = 50F;
            resources.ApplyResources(this.alroniaDataGridViewComboBoxColumn3, "alroniaDataGridViewComboBoxColumn3");
            this.alroniaDataGridViewComboBoxColumn3.Name = "alroniaDataGridViewComboBoxColumn3";
            this.alroniaDataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.alroniaDataGridViewComboBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.alroniaDataGridViewComboBoxColumn3.Width = 50;
            // 
            // ScanToolsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoSize = true;
            this.Controls.Add(this.tlpToolsContainer);
            this.Name = "ScanToolsView";
            this.tlpToolsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRight)).EndInit();
            this.ResumeLayout(false);
        }

        private void ScanToolsViewLoad(object sender, EventArgs e)
        {
        }

        #region GUI_Stuff

        private System.ComponentModel.IContainer components;
        protected NButton btnMoveDown;
        protected NButton btnMoveUp;
        protected NButton btnRemove;
        protected FlowLayoutPanel pnlComparations;
        protected AlroniaDataGridView dgvLeft;
        protected AlroniaDataGridView dgvRight;
        protected AlroniaDataGridViewComboBoxColumn clmLeftBraket;
        protected DataGridViewTextBoxColumn clmLeftData;
        protected DataGridViewTextBoxColumn clmRightData;
        protected AlroniaDataGridViewComboBoxColumn clmRightBraket;
        protected AlroniaDataGridViewComboBoxColumn clmOperation;
        protected AlroniaDataGridViewComboBoxColumn alroniaDataGridViewComboBoxColumn1;
        protected AlroniaDataGridViewComboBoxColumn alroniaDataGridViewComboBoxColumn2;
        protected AlroniaDataGridViewComboBoxColumn alroniaDataGridViewComboBoxColumn3;
        protected AlroniaCheckBox cbShowRowNumbers;
        private TableLayoutPanel tlpToolsContainer;
        private AlroniaWinFormsPanel pnlBackground;
        #endregion

        /// <summary>
        /// Hooks only: this control routes layout and button events here, and a derived view
        /// overrides them to act on the grids.
        /// </summary>
        protected virtual void PnlToolsContainerSizeChanged(object sender, EventArgs e)
        {
        
        }

        #region Event_Handlers
        protected virtual void CbShowRowNumbersCheckedChanged(object sender, EventArgs e)
        {
            return;
        }

        protected virtual void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            return;
        }

        protected virtual void BtnMoveUpClick(object sender, EventArgs e)
        {


        }

        protected virtual void BtnMoveDownClick(object sender, EventArgs e)
        {

        }

        protected virtual void BtnRemoveClick(object sender, EventArgs e)
        {
        }
        #endregion

        protected override void Dispose (bool disposing)
        {
            base.Dispose (disposing);
        }

        #region Sorting
        private void DgvLeftRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        private void DgvLeftRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }

        private void DgvRightRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        private void DgvRightRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }
        #endregion
    }
}
