namespace ValbeZa.AccountManager.Controls.AccountRequest
{
	partial class CtlWorkspaceSelector
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private Nevron.UI.WinForm.Controls.NButton cancel;
		private Nevron.UI.WinForm.Controls.NButton ok;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private ValbeZa.Controls.AlroniaListBox list;

		/// <summary>
		/// The picture and description of the chosen workspace above, the list of workspaces below it, OK and
		/// Cancel at the bottom; OK is enabled once a workspace is picked.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cancel = new Nevron.UI.WinForm.Controls.NButton();
			this.ok = new Nevron.UI.WinForm.Controls.NButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.list = new ValbeZa.Controls.AlroniaListBox();
			this.SuspendLayout();
			this.pictureBox1.Name = "pictureBox1";
			this.label1.Name = "label1";
			this.list.Name = "list";
			this.ok.Name = "ok";
			this.cancel.Name = "cancel";
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Text = "";
			this.list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.list.DisplayMember = "Name";
			this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Controls.Add(this.list);
			this.ok.Text = "OK";
			this.ok.Enabled = false;
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Dock = System.Windows.Forms.DockStyle.Right;
			this.ok.Click += new System.EventHandler(this.ok_Click);
			this.cancel.Text = "Cancel";
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Height = 30;
			this.panel1.Controls.Add(this.ok);
			this.panel1.Controls.Add(this.cancel);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Size = new System.Drawing.Size(360, 420);
			this.Load += new System.EventHandler(this.CtlWorkspaceSelector_Load);
			this.ResumeLayout(false);
		}
	}
}
