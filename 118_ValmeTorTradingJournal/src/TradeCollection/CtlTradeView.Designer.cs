using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Controls;

namespace ValmeTor.TradingJournal.TradeCollection
{
	internal partial class CtlTradeView
	{
		#region Controls
		private Label Entry;
		private new Label Name;
		private Label Description;
		private Label openedAt;
		private Label MaxSlippage;
		private Label SamplingError;
		private Label Orders;
		private Label Signal;
		private Label r2r1th;
		private Label rar1th;
		private Label riskSize;
		private Label rewardSize;
		private Label mfe1;
		private Label mae1;
		private Label etd1;
		private Label bop1;
		private Label runup1;
		private Label drawdown1;
		private Label r1;
		private Label r2;
		private Label rr1;
		private Label rr2;
		private Label label1;
		private Label PLnotCollected;
		private Label PlAbs;
		private Label PlPerc;
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The trade's page: on top its side and instrument pictures, symbol, profit, name, strategy, opening time
		/// and a Refresh button; on the left its fills; on the right its figures, a caption and one or two values a
		/// row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new Panel();
			this.splitContainer1 = new SplitContainer();
			this.pictureBoxAction = new PictureBox();
			this.pictureBoxInstrument = new PictureBox();
			this.labelStrategy = new Label();
			this.actionButton = new AlroniaButton();
			this.Name = NewLabel("Name");
			this.Description = NewLabel("Description");
			this.openedAt = NewLabel("openedAt");
			this.PlAbs = NewLabel("PlAbs");
			this.PlPerc = NewLabel("PlPerc");
			this.Entry = new Label();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Height = 92;
			this.panel1.Name = "panel1";
			this.pictureBoxAction.Location = new Point(4, 4);
			this.pictureBoxAction.Size = new Size(16, 16);
			this.pictureBoxAction.Name = "pictureBoxAction";
			this.pictureBoxInstrument.Location = new Point(4, 24);
			this.pictureBoxInstrument.Size = new Size(16, 16);
			this.pictureBoxInstrument.Name = "pictureBoxInstrument";
			this.Name.Location = new Point(24, 4);
			this.Name.Font = new Font(this.Font, FontStyle.Bold);
			this.Description.Location = new Point(24, 24);
			this.openedAt.Location = new Point(24, 44);
			this.labelStrategy.AutoSize = true;
			this.labelStrategy.Location = new Point(190, 24);
			this.labelStrategy.Name = "labelStrategy";
			this.PlAbs.Location = new Point(120, 4);
			this.PlPerc.Location = new Point(190, 4);
			this.actionButton.Location = new Point(24, 64);
			this.actionButton.Size = new Size(75, 23);
			this.actionButton.Name = "actionButton";
			this.actionButton.Text = "Refresh";
			this.actionButton.Click += new System.EventHandler(this.OnRefreshClick);
			this.panel1.Controls.AddRange(new Control[] { this.pictureBoxAction, this.pictureBoxInstrument, this.Name, this.Description, this.openedAt, this.labelStrategy, this.PlAbs, this.PlPerc, this.actionButton });
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Name = "splitContainer1";
			this.Entry.Dock = DockStyle.Fill;
			this.Entry.Name = "Entry";
			this.splitContainer1.Panel1.Controls.Add(this.Entry);
			this.splitContainer1.Panel2.AutoScroll = true;
			var row = 0;
			AddRow(this.splitContainer1.Panel2, row++, this.label2 = NewLabel("label2"), "Max slippage", this.MaxSlippage = NewLabel("MaxSlippage"));
			AddRow(this.splitContainer1.Panel2, row++, this.label3 = NewLabel("label3"), "Sampling error", this.SamplingError = NewLabel("SamplingError"));
			AddRow(this.splitContainer1.Panel2, row++, this.label4 = NewLabel("label4"), "Entry orders", this.Orders = NewLabel("Orders"));
			AddRow(this.splitContainer1.Panel2, row++, this.label5 = NewLabel("label5"), "Signal", this.Signal = NewLabel("Signal"));
			AddRow(this.splitContainer1.Panel2, row++, this.label6 = NewLabel("label6"), "Reward / risk", this.r2r1th = NewLabel("r2r1th"), this.rar1th = NewLabel("rar1th"));
			AddRow(this.splitContainer1.Panel2, row++, this.label7 = NewLabel("label7"), "Risk / reward size", this.riskSize = NewLabel("riskSize"), this.rewardSize = NewLabel("rewardSize"));
			AddRow(this.splitContainer1.Panel2, row++, this.label8 = NewLabel("label8"), "MFE / MAE", this.mfe1 = NewLabel("mfe1"), this.mae1 = NewLabel("mae1"));
			AddRow(this.splitContainer1.Panel2, row++, this.label9 = NewLabel("label9"), "ETD / BOP", this.etd1 = NewLabel("etd1"), this.bop1 = NewLabel("bop1"));
			AddRow(this.splitContainer1.Panel2, row++, this.label10 = NewLabel("label10"), "Run-up / drawdown", this.runup1 = NewLabel("runup1"), this.drawdown1 = NewLabel("drawdown1"));
			AddRow(this.splitContainer1.Panel2, row++, this.label11 = NewLabel("label11"), "R-multiple", this.r1 = NewLabel("r1"), this.r2 = NewLabel("r2"));
			AddRow(this.splitContainer1.Panel2, row++, this.label12 = NewLabel("label12"), "RR-multiple", this.rr1 = NewLabel("rr1"), this.rr2 = NewLabel("rr2"));
			AddRow(this.splitContainer1.Panel2, row++, this.label1 = NewLabel("label1"), "P&L not collected", this.PLnotCollected = NewLabel("PLnotCollected"));
			// 
			// CtlTradeView
			// 
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			base.Name = "CtlTradeView";
			this.Size = new Size(520, 320);
			this.panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private static Label NewLabel(string name)
		{
			return new Label { AutoSize = true, Name = name };
		}

		/// <summary>
		/// A row of figures: its caption and its values beside it.
		/// </summary>
		private static void AddRow(Control parent, int row, Label caption, string text, params Label[] values)
		{
			caption.AutoSize = true;
			caption.Text = text;
			caption.Location = new Point(4, 4 + row * 20);
			parent.Controls.Add(caption);
			for (var i = 0; i < values.Length; i++)
			{
				values[i].Location = new Point(130 + i * 80, 4 + row * 20);
				parent.Controls.Add(values[i]);
			}
		}

		#endregion
	}
}
