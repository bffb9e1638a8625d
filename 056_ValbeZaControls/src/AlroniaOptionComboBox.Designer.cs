namespace ValbeZa.Controls
{
	partial class AlroniaOptionComboBox
	{
		/// <summary>
		/// The text box and, at its right, the button that opens the options menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.alroniaTextBox1 = new AlroniaTextBox();
			this.alroniaComboBoxButton = new Nevron.UI.WinForm.Controls.NButton();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			//
			// tableLayoutPanel2
			//
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Controls.Add(this.alroniaTextBox1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.alroniaComboBoxButton, 1, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// alroniaTextBox1
			//
			this.alroniaTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alroniaTextBox1.Margin = new System.Windows.Forms.Padding(0);
			this.alroniaTextBox1.Name = "alroniaTextBox1";
			this.alroniaTextBox1.TextChanged += new System.EventHandler(this.OnAlroniaTextBoxTextChanged);
			//
			// alroniaComboBoxButton
			//
			this.alroniaComboBoxButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alroniaComboBoxButton.Margin = new System.Windows.Forms.Padding(0);
			this.alroniaComboBoxButton.Name = "alroniaComboBoxButton";
			this.alroniaComboBoxButton.Text = "▾";
			//
			// AlroniaOptionComboBox
			//
			this.Controls.Add(this.tableLayoutPanel2);
			this.Name = "AlroniaOptionComboBox";
			this.Size = new System.Drawing.Size(150, 21);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
