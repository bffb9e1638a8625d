namespace ValbeZa.TradingTechnologies
{
    partial class CtlTTParams 
	{
		#region Designer variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlParams;
		private Nevron.UI.WinForm.Controls.NTextBox txtClientID;
		private Nevron.UI.WinForm.Controls.NTextBox txtClientSecret;
		private System.Windows.Forms.Label lbl10;
		private System.Windows.Forms.Label lbl9;
		private Nevron.UI.WinForm.Controls.NCheckBox chkUseLiveAccount2;
		private Nevron.UI.WinForm.Controls.NCheckBox chkUsePaperTrade;
		#endregion

		private void InitializeComponent()
		{
			this.txtClientID = new Nevron.UI.WinForm.Controls.NTextBox();
			this.txtClientSecret = new Nevron.UI.WinForm.Controls.NTextBox();
			this.lbl10 = new System.Windows.Forms.Label();
			this.chkUseLiveAccount2 = new Nevron.UI.WinForm.Controls.NCheckBox();
			this.chkUsePaperTrade = new Nevron.UI.WinForm.Controls.NCheckBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nGroupBox1)).BeginInit();
			this.nGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nGroupPanel1)).BeginInit();
			this.nGroupPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkUsePaperTrade);
			this.panel1.Controls.Add(this.chkUseLiveAccount2);
			this.panel1.Controls.Add(this.txtClientSecret);
			this.panel1.Controls.Add(this.txtClientID);
			this.panel1.Controls.Add(this.lbl10);
			this.panel1.Size = new System.Drawing.Size(1020, 147);
			// 
			// gcDefaultConnection
			// 
			// 
			// 
			// 
			this.lblGroupCaption.Alignment = Nevron.UI.ContentAlignment.MiddleLeft;
			this.lblGroupCaption.DrawFocusRectangle = true;
			this.lblGroupCaption.Layout.FocusRectanglePadding = new Nevron.UI.WinForm.Layout.NFocusRectanglePadding("FOCUS_RECTANGLE_PADDING", 1D, 1D, 1D, 1D, Nevron.UI.ELayoutUnit.Pixel);
			this.lblGroupCaption.Layout.MeasurePadding = new Nevron.UI.NPadding("", 0D, 0D, 0D, 0D, Nevron.UI.ELayoutUnit.Pixel);
			this.lblGroupCaption.Style.Class = "GroupBoxHeader";
			// 
			// txtClientID
			// 
			this.txtClientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtClientID.ErrorProvider.BlinkRate = 1000;
			this.txtClientID.IsReadOnlyTextBoxStyleEnabled = true;
			this.txtClientID.Location = new System.Drawing.Point(202, 16);
			this.txtClientID.Name = "txtClientID";
			this.txtClientID.Size = new System.Drawing.Size(151, 16);
			this.txtClientID.TabIndex = 235;
			// 
			// txtClientSecret
			// 
			this.txtClientSecret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtClientSecret.ErrorProvider.BlinkRate = 1000;
			this.txtClientSecret.IsReadOnlyTextBoxStyleEnabled = true;
			this.txtClientSecret.Location = new System.Drawing.Point(202, 52);
			this.txtClientSecret.Name = "txtClientSecret";
			this.txtClientSecret.PasswordChar = '*';
			this.txtClientSecret.Size = new System.Drawing.Size(151, 16);
			this.txtClientSecret.TabIndex = 236;
			// 
			// lbl10
			// 
			this.lbl10.Location = new System.Drawing.Point(86, 52);
			this.lbl10.Name = "lbl10";
			this.lbl10.Size = new System.Drawing.Size(108, 16);
			this.lbl10.TabIndex = 237;
			this.lbl10.Text = "Client Secret:";
			this.lbl10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkUseLiveAccount2
			// 
			this.chkUseLiveAccount2.CheckAlign = Nevron.UI.ContentAlignment.MiddleLeft;
			this.chkUseLiveAccount2.Layout.MeasurePadding = new Nevron.UI.NPadding("", 0D, 0D, 0D, 0D, Nevron.UI.ELayoutUnit.Pixel);
			this.chkUseLiveAccount2.Location = new System.Drawing.Point(202, 85);
			this.chkUseLiveAccount2.Name = "chkUseLiveAccount2";
			this.chkUseLiveAccount2.Size = new System.Drawing.Size(132, 16);
			this.chkUseLiveAccount2.TabIndex = 238;
			this.chkUseLiveAccount2.Text = "Live account";
			this.chkUseLiveAccount2.TextAlign = Nevron.UI.ContentAlignment.MiddleLeft;
			// 
			// chkUsePaperTrade
			// 
			this.chkUsePaperTrade.CheckAlign = Nevron.UI.ContentAlignment.MiddleLeft;
			this.chkUsePaperTrade.Layout.MeasurePadding = new Nevron.UI.NPadding("", 0D, 0D, 0D, 0D, Nevron.UI.ELayoutUnit.Pixel);
			this.chkUsePaperTrade.Location = new System.Drawing.Point(350, 85);
			this.chkUsePaperTrade.Name = "chkUsePaperTrade";
			this.chkUsePaperTrade.Size = new System.Drawing.Size(132, 16);
			this.chkUsePaperTrade.TabIndex = 240;
			this.chkUsePaperTrade.Text = "Paper account";
			this.chkUsePaperTrade.TextAlign = Nevron.UI.ContentAlignment.MiddleLeft;
			// 
			// CtlTTats
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "CtlTTats";
			this.Size = new System.Drawing.Size(1020, 147);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nGroupBox1)).EndInit();
			this.nGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nGroupPanel1)).EndInit();
			this.nGroupPanel1.ResumeLayout(false);
			this.nGroupPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#region Constructor
		public CtlTTParams()
        {
			InitializeComponent();

			Width = ClientSize.Width;
			Height = ClientSize.Height;
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
