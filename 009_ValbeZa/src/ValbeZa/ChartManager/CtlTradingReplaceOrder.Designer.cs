namespace ValbeZa.ChartManager
{
	partial class CtlTradingReplaceOrder
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlTradingReplaceOrder));
			System.Windows.Forms.Label lblName;
			this.btnOk = new ValbeZa.Controls.AlroniaButton();
			this.btnCancel = new ValbeZa.Controls.AlroniaButton();
			this.gbOther = new ValbeZa.Controls.AlroniaGroupBox();
			this.cbOutsideRTH = new ValbeZa.Controls.AlroniaCheckBox();
			this.cbName = new ValbeZa.Controls.AlroniaComboBox();
			this.ctlOrderType = new ValbeZa.ChartManager.OrderParameters.CtlOrderTypeParameters();
			this.ctlOrderExpiry = new ValbeZa.ChartManager.OrderParameters.CtlOrderExpiryParameters();
			this.ctlOrderParams = new ValbeZa.ChartManager.OrderParameters.CtlGeneralOrderParameters();
			lblName = new System.Windows.Forms.Label();
			this.gbOther.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			resources.ApplyResources(lblName, "lblName");
			lblName.BackColor = System.Drawing.Color.Transparent;
			lblName.Name = "lblName";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// gbOther
			// 
			this.gbOther.Controls.Add(this.cbOutsideRTH);
			this.gbOther.Controls.Add(lblName);
			this.gbOther.Controls.Add(this.cbName);
			resources.ApplyResources(this.gbOther, "gbOther");
			this.gbOther.Name = "gbOther";
			this.gbOther.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Light;
			this.gbOther.TabStop = false;
			// 
			// cbOutsideRTH
			// 
			resources.ApplyResources(this.cbOutsideRTH, "cbOutsideRTH");
			this.cbOutsideRTH.ButtonProperties.BorderOffset = 2;
			this.cbOutsideRTH.Name = "cbOutsideRTH";
			this.cbOutsideRTH.UseVisualStyleBackColor = true;
			this.cbOutsideRTH.CheckedChanged += new System.EventHandler(this.CbOutsideRTHCheckedChanged);
			// 
			// cbName
			// 
			this.cbName.AutoAdjustDropDownWidth = true;
			this.cbName.Editable = true;
			this.cbName.FormatString = null;
			this.cbName.ListProperties.CheckBoxDataMember = "";
			this.cbName.ListProperties.DataSource = null;
			this.cbName.ListProperties.DisplayMember = "";
			resources.ApplyResources(this.cbName, "cbName");
			this.cbName.Name = "cbName";
			// 
			// ctlOrderType
			// 
			this.ctlOrderType.LimitPrice = "";
			resources.ApplyResources(this.ctlOrderType, "ctlOrderType");
			this.ctlOrderType.Name = "ctlOrderType";
			this.ctlOrderType.OrderType = ValbeZa.Plugins.OrderType.Market;
			this.ctlOrderType.StopPrice = 0D;
			// 
			// ctlOrderExpiry
			// 
			this.ctlOrderExpiry.GtdTime = new System.DateTime(2019, 5, 7, 18, 37, 54, 291);
			resources.ApplyResources(this.ctlOrderExpiry, "ctlOrderExpiry");
			this.ctlOrderExpiry.Name = "ctlOrderExpiry";
			this.ctlOrderExpiry.TimeInForce = ValbeZa.Plugins.TimeInForce.Gtc;
			// 
			// ctlOrderParams
			// 
			resources.ApplyResources(this.ctlOrderParams, "ctlOrderParams");
			this.ctlOrderParams.MinQuantity = 1;
			this.ctlOrderParams.Name = "ctlOrderParams";
			this.ctlOrderParams.OptionsExpiry = new System.DateTime(((long)(0)));
			this.ctlOrderParams.OptionStrike = 0D;
			this.ctlOrderParams.OptionType = ValbeZa.Plugins.OptionType.Call;
			this.ctlOrderParams.OptionUnderlying = "";
			this.ctlOrderParams.Quantity = 1;
			// 
			// CtlTradingReplaceOrder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctlOrderParams);
			this.Controls.Add(this.ctlOrderExpiry);
			this.Controls.Add(this.ctlOrderType);
			this.Controls.Add(this.gbOther);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Name = "CtlTradingReplaceOrder";
			this.gbOther.ResumeLayout(false);
			this.gbOther.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private ValbeZa.Controls.AlroniaButton btnOk;
		private ValbeZa.Controls.AlroniaButton btnCancel;
		private ValbeZa.Controls.AlroniaGroupBox gbOther;
		private ValbeZa.Controls.AlroniaComboBox cbName;
		private OrderParameters.CtlOrderTypeParameters ctlOrderType;
		private OrderParameters.CtlOrderExpiryParameters ctlOrderExpiry;
		private OrderParameters.CtlGeneralOrderParameters ctlOrderParams;
		private Controls.AlroniaCheckBox cbOutsideRTH;
	}
}
