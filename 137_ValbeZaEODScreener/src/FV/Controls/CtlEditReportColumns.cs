/*
 * A user control that lets the user pick which report columns are shown and in what order, and
 * writes the choice back into the ReportColumns object it was given. OnLoad fills one grid row per
 * available column: the current selection goes first, checked, and the rest follow, unchecked.
 * Each row's first cell keeps its ReportColumn in Tag. Reset, Clear and double-click only change
 * checkboxes and row order, so reportColumns stays as it was until OK copies the checked rows in
 * grid order and sets IsChanged. Selecting a row shows its column in the property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.EODScreener.FV.Columns;
using ValbeZa.EODScreener.FV.Settings;
using ValbeZa.EODScreener.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.EODScreener.FV.Controls
{
	internal sealed class CtlEditReportColumns : AlroniaBaseUserControl
	{
		/// <summary>
		/// The caller's object, edited in place by OK; Cancel leaves it untouched.
		/// </summary>
		private readonly ReportColumns reportColumns;

		private IContainer components;
		private AlroniaDataGridView dataGridView1;
		private NButton buttonOK;
		private NButton buttonCancel;
		private NButton buttonReset;
		private NButton buttonClear;
		private DataGridViewTextBoxColumn columnName;
		private DataGridViewCheckBoxColumn columnVisible;
		private DataGridViewTextBoxColumn columnDescription;
		private SplitContainer splitContainer;
		private AlroniaPropertyGrid propertyGrid;

		/// <summary>
		/// True only once OK has copied the selection; OnLoad resets it to false, so Cancel or
		/// closing the form leaves it false.
		/// </summary>
		public bool IsChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CtlEditReportColumns(ReportColumns columns)
		{
			#region Exceptions

			if (columns == null)
				throw new ArgumentNullException(nameof(columns));

			#endregion

			reportColumns = columns;

			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			var allColumns = ReportColumns.AvailableColumns;
			foreach (var columnData in allColumns)
			{
				// Every available column gets a row first, so the loops below can address rows by
				// index; their cells are overwritten there.
				int ind = dataGridView1.Rows.Add();
				dataGridView1.Rows[ind].Cells[0].Value = columnData.Name;
			}

			reportColumns.Validate(allColumns);

			int index = 0;
			// The selected columns fill the top rows in their saved order, and index ends at
			// reportColumns.Count, where the unselected ones start. With 3 of 10 selected, rows
			// 0-2 are checked and rows 3-9 unchecked.
			for (; index < reportColumns.Count; ++index)
			{
				var column = reportColumns[index];
				var gridCell = dataGridView1.Rows[index].Cells[0];
				gridCell.Tag = column;
				gridCell.Value = column.Name;
				((DataGridViewCheckBoxCell)dataGridView1.Rows[index].Cells[1]).Value = true;
			}

			foreach (var column in allColumns)
			{
				// Compared by reference: a column already placed among the selected rows is
				// skipped, so it is not written a second time.
				if (Enumerable.Range(0, reportColumns.Count).Any(i => ReferenceEquals(reportColumns[i], column)))
					continue;

				var gridCell = dataGridView1.Rows[index].Cells[0];
				gridCell.Tag = column;
				gridCell.Value = column.Name;
				((DataGridViewCheckBoxCell)dataGridView1.Rows[index].Cells[1]).Value = false;

				++index;
			}

			// With nothing selected, the default set is checked and moved to the top; IsChanged is
			// cleared afterwards either way.
			if (reportColumns.Count == 0)
				buttonReset_Click(null, null);

			base.OnLoad(e);

			IsChanged = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Grid order becomes the saved column order; rows whose checkbox is null or false are
			// dropped.
			var visibleColumns = dataGridView1.Rows.OfType<DataGridViewRow>()
				.Where(r => (bool?)r.Cells[1].Value == true)
				.Select(r => r.Cells[0].Tag).Cast<ReportColumn>()
				.ToList();

			reportColumns.Copy(visibleColumns);

			IsChanged = true;
			FindForm()?.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			FindForm()?.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonReset_Click(object sender, EventArgs e)
		{
			buttonClear_Click(sender, e);

			// Defaults are the available columns with Index below
			// Defaults.DefaultReportColumnCount, taken in Index order. After the sort, TakeWhile
			// stops at the first Index at or past the count, so with a count of 5 it takes indexes
			// 0 to 4.
			var defCols = ReportColumns.AvailableColumns.OrderBy(column => column.Index).TakeWhile(column => !(Defaults.DefaultReportColumnCount <= column.Index));

			int index = 0;
			foreach (var column in defCols)
			{
				// First throws if no row's Tag holds this exact column reference.
				var rowIndex = dataGridView1.Rows.OfType<DataGridViewRow>()
					.Select((row, ri) => new { Row = row, Index = ri })
					.First(r => ReferenceEquals(r.Row.Cells[0].Tag, column)).Index;

				if (rowIndex != index)
				{
					var dataGridViewRows = dataGridView1.Rows;

					// A row can stand in one place of the grid only, so it is taken out before it is
					// put at index; the rows above index are the defaults already placed.
					var row = dataGridViewRows[rowIndex];
					dataGridViewRows.RemoveAt(rowIndex);
					dataGridViewRows.Insert(index, row);
				}

				((DataGridViewCheckBoxCell)dataGridView1.Rows[index].Cells[1]).Value = true;

				++index;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonClear_Click(object sender, EventArgs e)
		{
			foreach (var item in dataGridView1.Rows.OfType<DataGridViewRow>())
				((DataGridViewCheckBoxCell)item.Cells[1]).Value = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			var currentRow = dataGridView1.CurrentRow;

			propertyGrid.SelectedObject = currentRow?.Cells[0].Tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The header row reports a RowIndex of -1 and is ignored.
			if (e.RowIndex < 0)
				return;

			// Null or false becomes true, and true becomes false.
			var dataGridViewRows = dataGridView1.Rows;

			((DataGridViewCheckBoxCell)dataGridViewRows[e.RowIndex].Cells[1]).Value
				= ((bool?)dataGridViewRows[e.RowIndex].Cells[1].Value) != true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			dataGridView1 = new AlroniaDataGridView();
			columnName = new DataGridViewTextBoxColumn();
			columnVisible = new DataGridViewCheckBoxColumn();
			columnDescription = new DataGridViewTextBoxColumn();
			buttonOK = new NButton();
			buttonCancel = new NButton();
			buttonReset = new NButton();
			buttonClear = new NButton();
			splitContainer = new SplitContainer();
			propertyGrid = new AlroniaPropertyGrid();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			SuspendLayout();

			// dataGridView1
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.RowHeadersVisible = false;
			dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView1.MultiSelect = false;
			dataGridView1.Columns.AddRange(new DataGridViewColumn[] { columnName, columnVisible, columnDescription });
			dataGridView1.Dock = DockStyle.Fill;
			dataGridView1.Location = new Point(0, 0);
			dataGridView1.Name = "dataGridView1";
			dataGridView1.Size = new Size(330, 380);
			dataGridView1.TabIndex = 0;
			dataGridView1.CellDoubleClick += dataGridView1_CellMouseDoubleClick;
			dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;

			// columnName
			columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			columnName.HeaderText = "Column";
			columnName.Name = "columnName";
			columnName.ReadOnly = true;

			// columnVisible
			columnVisible.HeaderText = "Visible";
			columnVisible.Name = "columnVisible";
			columnVisible.Width = 60;

			// columnDescription
			columnDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			columnDescription.HeaderText = "Description";
			columnDescription.Name = "columnDescription";
			columnDescription.ReadOnly = true;

			// splitContainer
			splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			splitContainer.Location = new Point(3, 3);
			splitContainer.Name = "splitContainer";
			splitContainer.Panel1.Controls.Add(dataGridView1);
			splitContainer.Panel2.Controls.Add(propertyGrid);
			splitContainer.Size = new Size(560, 380);
			splitContainer.SplitterDistance = 330;
			splitContainer.TabIndex = 0;

			// propertyGrid
			propertyGrid.Dock = DockStyle.Fill;
			propertyGrid.Location = new Point(0, 0);
			propertyGrid.Name = "propertyGrid";
			propertyGrid.Size = new Size(226, 380);
			propertyGrid.TabIndex = 0;

			// buttonReset
			buttonReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			buttonReset.Location = new Point(3, 389);
			buttonReset.Name = "buttonReset";
			buttonReset.Size = new Size(85, 25);
			buttonReset.TabIndex = 1;
			buttonReset.Text = "Reset";
			buttonReset.Click += buttonReset_Click;

			// buttonClear
			buttonClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			buttonClear.Location = new Point(94, 389);
			buttonClear.Name = "buttonClear";
			buttonClear.Size = new Size(85, 25);
			buttonClear.TabIndex = 2;
			buttonClear.Text = "Clear";
			buttonClear.Click += buttonClear_Click;

			// buttonOK
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Location = new Point(387, 389);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(85, 25);
			buttonOK.TabIndex = 3;
			buttonOK.Text = "OK";
			buttonOK.Click += buttonOK_Click;

			// buttonCancel
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.Location = new Point(478, 389);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(85, 25);
			buttonCancel.TabIndex = 4;
			buttonCancel.Text = "Cancel";
			buttonCancel.Click += buttonCancel_Click;

			// CtlEditReportColumns
			Controls.Add(splitContainer);
			Controls.Add(buttonReset);
			Controls.Add(buttonClear);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			Name = "CtlEditReportColumns";
			Size = new Size(566, 420);
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			splitContainer.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
