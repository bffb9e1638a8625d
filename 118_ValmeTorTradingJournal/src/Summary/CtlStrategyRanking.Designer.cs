using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;

namespace ValmeTor.TradingJournal.Summary
{
	internal partial class CtlStrategyRanking
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dataGridView1 = new AlroniaDataGridView();
			this.cMSValbeZa = new NContextMenu();
			this.cmdCopy = new NCommand();
			this.copyHeaders = new NCommand();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// cMSValbeZa
			// 
			this.cMSValbeZa.Commands.AddRange(new NCommand[] { this.cmdCopy, this.copyHeaders });
			this.cmdCopy.Properties.Text = "Copy";
			this.cmdCopy.Click += new CommandEventHandler(this.CmdCopy_CommandClicked);
			this.copyHeaders.Properties.Text = "Copy with headers";
			this.copyHeaders.Click += new CommandEventHandler(this.cmdCopyHeaders_CommandClicked);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.ContextMenuStrip = this.cMSValbeZa;
			this.dataGridView1.Dock = DockStyle.Fill;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			// 
			// CtlStrategyRanking
			// 
			this.Controls.Add(this.dataGridView1);
			this.Name = "CtlStrategyRanking";
			this.Size = new System.Drawing.Size(240, 240);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
