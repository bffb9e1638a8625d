/*
 * Settings page that shows exchange descriptions in a grid with lower marker, upper marker and
 * base type columns. LoadSettings binds the given descriptions to the grid, and the add and remove
 * buttons open the new-row line and delete selected rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.MarketplaceManager;
using ValbeZa.Helper;
using ValbeZa.Plugins;

using SettingsFormBase = MarketplaceSettings.ExchangeSettingsControl;
namespace ExchangeSettings
{
	internal class ExchangeDescriptionForm : SettingsFormBase
	{
		private System.ComponentModel.IContainer components;

		private Nevron.UI.WinForm.Controls.NButton buttonRemove;
		private Nevron.UI.WinForm.Controls.NButton buttonAdd;
		private System.Windows.Forms.SplitContainer splitContainer;
		private ValbeZa.Controls.AlroniaDataGridView dataGridView;
		private ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn columnBaseType;
		private ValbeZa.Controls.DataGridViewMaskTextBoxColumn columnLowerMarker;
		private ValbeZa.Controls.DataGridViewMaskTextBoxColumn columnUpperMarker;

		public ExchangeDescriptionForm(MarketplaceManager owner)
			: base(owner)
		{
			InitializeComponent();
		}

		protected override void LoadSettings(IEnumerable<IExchangeDescription> dataSource)
		{
			dataGridView.DataSource = dataSource;
		}

		protected override void Save(ExchangeDescription[] dataSource)
		{
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			// Adding rows is turned off in InitializeComponent; turning it on here shows the
			// new-row line, and focusing the grid lets typing start there.
			dataGridView.AllowUserToAddRows = true;
			dataGridView.Focus();
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			var selectedRows = dataGridView.SelectedRows;

			foreach (DataGridViewRow selectedRow in selectedRows)
			{
				// DataGridView refuses to remove the uncommitted new-row line, so it is skipped.
				if (!selectedRow.IsNewRow)
					dataGridView.Rows.Remove(selectedRow);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Runs only when a handler is attached, and clears it so a repeated Dispose skips this
			// step.
			if (disposing && RowsChanged != null)
			{
				dataGridView.RowsChangedNotCommitted -= RowsChanged;
				RowsChanged = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.components = new System.ComponentModel.Container();
			this.dataGridView = new ValbeZa.Controls.AlroniaDataGridView(this.components);
			this.columnLowerMarker = new ValbeZa.Controls.DataGridViewMaskTextBoxColumn();
			this.columnUpperMarker = new ValbeZa.Controls.DataGridViewMaskTextBoxColumn();
			this.columnBaseType = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
			this.buttonRemove = new Nevron.UI.WinForm.Controls.NButton();
			this.buttonAdd = new Nevron.UI.WinForm.Controls.NButton();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.dataGridView);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.buttonAdd);
			this.splitContainer.Panel2.Controls.Add(this.buttonRemove);
			this.splitContainer.Size = new System.Drawing.Size(794, 425);
			this.splitContainer.SplitterDistance = 355;
			this.splitContainer.TabIndex = 0;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeColumns = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnLowerMarker,
            this.columnUpperMarker,
            this.columnBaseType});
			this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView.Location = new System.Drawing.Point(0, 0);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowHeadersWidth = 5;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(794, 355);
			this.dataGridView.StandardTab = true;
			this.dataGridView.TabIndex = 1;
			// 
			// columnLowerMarker
			// 
			this.columnLowerMarker.Width = 60;
			// 
			// columnUpperMarker
			// 
			this.columnUpperMarker.Width = 60;
			// 
			// columnBaseType
			// 
			this.columnBaseType.Width = 150;
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonRemove.Location = new System.Drawing.Point(611, 8);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(120, 24);
			this.buttonRemove.TabIndex = 15;
			this.buttonRemove.Text = "Delete Selected";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonAdd.Location = new System.Drawing.Point(485, 8);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(120, 24);
			this.buttonAdd.TabIndex = 16;
			this.buttonAdd.Text = "Add Exchange";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// ExchangeDescriptionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Name = "ExchangeDescriptionForm";
			this.Size = new System.Drawing.Size(794, 425);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
