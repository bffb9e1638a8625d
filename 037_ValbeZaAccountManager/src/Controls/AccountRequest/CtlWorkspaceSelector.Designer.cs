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
	}
}
