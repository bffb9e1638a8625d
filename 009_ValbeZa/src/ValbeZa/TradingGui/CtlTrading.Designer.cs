namespace ValbeZa.TradingGui
{
    partial class CtlTrading
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NGroupBox grTradeOptions;
        private Nevron.UI.WinForm.Controls.NNumericUpDown nudQuantity;
        private System.Windows.Forms.Label label1;
        private ValbeZa.Controls.CtlInstrumentInput txtSymbol;
        private Nevron.UI.WinForm.Controls.NButton btnSell;
        private Nevron.UI.WinForm.Controls.NButton btnBuy;
        private System.Windows.Forms.Label label2;
        private Nevron.UI.WinForm.Controls.NGroupBox nGrouper1;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblStopPrice;
        private ValbeZa.Controls.AlroniaRadioButton rbtnStopLimit;
        private ValbeZa.Controls.AlroniaRadioButton rbtnStopMarket;
        private ValbeZa.Controls.AlroniaRadioButton rbtnLimit;
        private ValbeZa.Controls.AlroniaRadioButton rbtnMarket;
        private Nevron.UI.WinForm.Controls.NGroupBox grExpires;
        private ValbeZa.Controls.AlroniaDateTimePicker dtpDateTime;
        private ValbeZa.Controls.AlroniaRadioButton rbtnIoc;
        private ValbeZa.Controls.AlroniaRadioButton rbtnGtd;
        private ValbeZa.Controls.AlroniaRadioButton rbtnGtc;
        private ValbeZa.Controls.AlroniaRadioButton rbtnDay;
        private Nevron.UI.WinForm.Controls.NGroupBox grButtons;
        private Nevron.UI.WinForm.Controls.NButton btnReverse;
        private Nevron.UI.WinForm.Controls.NButton btnFlatten;
        private Nevron.UI.WinForm.Controls.NButton btnSellBid;
        private Nevron.UI.WinForm.Controls.NButton btnBuyBid;
        private Nevron.UI.WinForm.Controls.NButton btnSellAsk;
        private Nevron.UI.WinForm.Controls.NButton btnBuyAsk;
        private Nevron.UI.WinForm.Controls.NTextBox txtPrice;
        private Nevron.UI.WinForm.Controls.NTextBox txtStopPrice;
        private Nevron.UI.WinForm.Controls.NGroupBox grFA;
        private ValbeZa.Controls.AlroniaComboBox cmbProfile;
        private System.Windows.Forms.Label faProfile;
        private Nevron.UI.WinForm.Controls.NCheckBox chbOutRth;

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlTrading));
            this.grTradeOptions = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.chbOutRth = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.nudQuantity = new Nevron.UI.WinForm.Controls.NNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSymbol = new ValbeZa.Controls.CtlInstrumentInput();
            this.btnSell = new Nevron.UI.WinForm.Controls.NButton();
            this.btnBuy = new Nevron.UI.WinForm.Controls.NButton();
            this.label2 = new System.Windows.Forms.Label();
            this.nGrouper1 = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.txtPrice = new Nevron.UI.WinForm.Controls.NTextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtStopPrice = new Nevron.UI.WinForm.Controls.NTextBox();
            this.lblStopPrice = new System.Windows.Forms.Label();
            this.rbtnStopLimit = new ValbeZa.Controls.AlroniaRadioButton();
            this.rbtnStopMarket = new ValbeZa.Controls.AlroniaRadioButton();
            this.rbtnLimit = new ValbeZa.Controls.AlroniaRadioButton();
            this.rbtnMarket = new ValbeZa.Controls.AlroniaRadioButton();
            this.grExpires = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.dtpDateTime = new ValbeZa.Controls.AlroniaDateTimePicker();
            this.rbtnIoc = new ValbeZa.Controls.AlroniaRadioButton();
            this.rbtnGtd = new ValbeZa.Controls.AlroniaRadioButton();
            this.rbtnGtc = new ValbeZa.Controls.AlroniaRadioButton();
            this.rbtnDay = new ValbeZa.Controls.AlroniaRadioButton();
            this.grButtons = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.btnReverse = new Nevron.UI.WinForm.Controls.NButton();
            this.btnFlatten = new Nevron.UI.WinForm.Controls.NButton();
            this.btnSellBid = new Nevron.UI.WinForm.Controls.NButton();
            this.btnBuyBid = new Nevron.UI.WinForm.Controls.NButton();
            this.btnSellAsk = new Nevron.UI.WinForm.Controls.NButton();
            this.btnBuyAsk = new Nevron.UI.WinForm.Controls.NButton();
            this.grFA = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.cmbProfile = new ValbeZa.Controls.AlroniaComboBox();
            this.faProfile = new System.Windows.Forms.Label();
            this.grTradeOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).BeginInit();
            this.nGrouper1.SuspendLayout();
            this.grExpires.SuspendLayout();
            this.grButtons.SuspendLayout();
            this.grFA.SuspendLayout();
            this.SuspendLayout();
            // 
            // grTradeOptions
            // 
            this.grTradeOptions.Controls.Add(this.chbOutRth);
            this.grTradeOptions.Controls.Add(this.nudQuantity);
            this.grTradeOptions.Controls.Add(this.label1);
            this.grTradeOptions.Controls.Add(this.txtSymbol);
            this.grTradeOptions.Controls.Add(this.btnSell);
            this.grTradeOptions.Controls.Add(this.btnBuy);
            this.grTradeOptions.Controls.Add(this.label2);
            resources.ApplyResources(this.grTradeOptions, "grTradeOptions");
            this.grTradeOptions.Name = "grTradeOptions";
            this.grTradeOptions.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Office2003;
            this.grTradeOptions.TabStop = false;
            // 
            // chbOutRth
            // 
            resources.ApplyResources(this.chbOutRth, "chbOutRth");
            this.chbOutRth.ButtonProperties.BorderOffset = 2;
            this.chbOutRth.Name = "chbOutRth";
            this.chbOutRth.CheckedChanged += new System.EventHandler(this.OnOutRthCheckedChanged);
            // 
            // nudQuantity
            // 
            resources.ApplyResources(this.nudQuantity, "nudQuantity");
            this.nudQuantity.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.nudQuantity.Name = "nudQuantity";
            this.nudQuantity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Core = null;
            resources.ApplyResources(this.txtSymbol, "txtSymbol");
            this.txtSymbol.Instrument = null;
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.ReadOnly = false;
            this.txtSymbol.Symbol = "";
            this.txtSymbol.Leave += new System.EventHandler(this.TxtSymbolLeave);
            // 
            // btnSell
            // 
            this.btnSell.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnSell, "btnSell");
            this.btnSell.Name = "btnSell";
            this.btnSell.UseVisualStyleBackColor = false;
            this.btnSell.Click += new System.EventHandler(this.BtnSellClick);
            // 
            // btnBuy
            // 
            this.btnBuy.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnBuy, "btnBuy");
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.UseVisualStyleBackColor = false;
            this.btnBuy.Click += new System.EventHandler(this.BtnBuyClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // nGrouper1
            // 
            this.nGrouper1.Controls.Add(this.txtPrice);
            this.nGrouper1.Controls.Add(this.lblPrice);
            this.nGrouper1.Controls.Add(this.txtStopPrice);
            this.nGrouper1.Controls.Add(this.lblStopPrice);
            this.nGrouper1.Controls.Add(this.rbtnStopLimit);
            this.nGrouper1.Controls.Add(this.rbtnStopMarket);
            this.nGrouper1.Controls.Add(this.rbtnLimit);
            this.nGrouper1.Controls.Add(this.rbtnMarket);
            resources.ApplyResources(this.nGrouper1, "nGrouper1");
            this.nGrouper1.Name = "nGrouper1";
            this.nGrouper1.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Office2003;
            this.nGrouper1.TabStop = false;
            this.nGrouper1.Click += new System.EventHandler(this.nGrouper1_Click);
            // 
            // txtPrice
            // 
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.Name = "txtPrice";
            // 
            // lblPrice
            // 
            resources.ApplyResources(this.lblPrice, "lblPrice");
            this.lblPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPrice.Name = "lblPrice";
            // 
            // txtStopPrice
            // 
            resources.ApplyResources(this.txtStopPrice, "txtStopPrice");
            this.txtStopPrice.Name = "txtStopPrice";
            // 
            // lblStopPrice
            // 
            resources.ApplyResources(this.lblStopPrice, "lblStopPrice");
            this.lblStopPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblStopPrice.Name = "lblStopPrice";
            // 
            // rbtnStopLimit
            // 
            resources.ApplyResources(this.rbtnStopLimit, "rbtnStopLimit");
            this.rbtnStopLimit.ButtonProperties.BorderOffset = 2;
            this.rbtnStopLimit.Name = "rbtnStopLimit";
            this.rbtnStopLimit.TransparentBackground = true;
            this.rbtnStopLimit.UseVisualStyleBackColor = false;
            this.rbtnStopLimit.CheckedChanged += new System.EventHandler(this.RbtnMarketCheckedChanged);
            // 
            // rbtnStopMarket
            // 
            resources.ApplyResources(this.rbtnStopMarket, "rbtnStopMarket");
            this.rbtnStopMarket.ButtonProperties.BorderOffset = 2;
            this.rbtnStopMarket.Name = "rbtnStopMarket";
            this.rbtnStopMarket.TransparentBackground = true;
            this.rbtnStopMarket.UseVisualStyleBackColor = false;
            this.rbtnStopMarket.CheckedChanged += new System.EventHandler(this.RbtnMarketCheckedChanged);
            // 
            // rbtnLimit
            // 
            resources.ApplyResources(this.rbtnLimit, "rbtnLimit");
            this.rbtnLimit.ButtonProperties.BorderOffset = 2;
            this.rbtnLimit.Name = "rbtnLimit";
            this.rbtnLimit.TransparentBackground = true;
            this.rbtnLimit.UseVisualStyleBackColor = false;
            this.rbtnLimit.CheckedChanged += new System.EventHandler(this.RbtnMarketCheckedChanged);
            // 
            // rbtnMarket
            // 
            resources.ApplyResources(this.rbtnMarket, "rbtnMarket");
            this.rbtnMarket.ButtonProperties.BorderOffset = 2;
            this.rbtnMarket.Checked = true;
            this.rbtnMarket.Name = "rbtnMarket";
            this.rbtnMarket.TabStop = true;
            this.rbtnMarket.TransparentBackground = true;
            this.rbtnMarket.UseVisualStyleBackColor = false;
            this.rbtnMarket.CheckedChanged += new System.EventHandler(this.RbtnMarketCheckedChanged);
            // 
            // grExpires
            // 
            this.grExpires.Controls.Add(this.dtpDateTime);
            this.grExpires.Controls.Add(this.rbtnIoc);
            this.grExpires.Controls.Add(this.rbtnGtd);
            this.grExpires.Controls.Add(this.rbtnGtc);
            this.grExpires.Controls.Add(this.rbtnDay);
            resources.ApplyResources(this.grExpires, "grExpires");
            this.grExpires.Name = "grExpires";
            this.grExpires.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Office2003;
            this.grExpires.TabStop = false;
            // 
            // dtpDateTime
            // 
            this.dtpDateTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dtpDateTime.CalendarForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dtpDateTime.CalendarMonthBackground = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.dtpDateTime.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.dtpDateTime.CalendarTitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.dtpDateTime.CalendarTrailingForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            resources.ApplyResources(this.dtpDateTime, "dtpDateTime");
            this.dtpDateTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dtpDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateTime.Name = "dtpDateTime";
            // 
            // rbtnIoc
            // 
            resources.ApplyResources(this.rbtnIoc, "rbtnIoc");
            this.rbtnIoc.ButtonProperties.BorderOffset = 2;
            this.rbtnIoc.Name = "rbtnIoc";
            this.rbtnIoc.TransparentBackground = true;
            this.rbtnIoc.UseVisualStyleBackColor = false;
            // 
            // rbtnGtd
            // 
            resources.ApplyResources(this.rbtnGtd, "rbtnGtd");
            this.rbtnGtd.ButtonProperties.BorderOffset = 2;
            this.rbtnGtd.Name = "rbtnGtd";
            this.rbtnGtd.TransparentBackground = true;
            this.rbtnGtd.UseVisualStyleBackColor = false;
            this.rbtnGtd.CheckedChanged += new System.EventHandler(this.RbtnGtdCheckedChanged);
            // 
            // rbtnGtc
            // 
            resources.ApplyResources(this.rbtnGtc, "rbtnGtc");
            this.rbtnGtc.ButtonProperties.BorderOffset = 2;
            this.rbtnGtc.Checked = true;
            this.rbtnGtc.Name = "rbtnGtc";
            this.rbtnGtc.TabStop = true;
            this.rbtnGtc.TransparentBackground = true;
            this.rbtnGtc.UseVisualStyleBackColor = false;
            // 
            // rbtnDay
            // 
            resources.ApplyResources(this.rbtnDay, "rbtnDay");
            this.rbtnDay.ButtonProperties.BorderOffset = 2;
            this.rbtnDay.Name = "rbtnDay";
            this.rbtnDay.TransparentBackground = true;
            this.rbtnDay.UseVisualStyleBackColor = false;
            // 
            // grButtons
            // 
            this.grButtons.Controls.Add(this.btnReverse);
            this.grButtons.Controls.Add(this.btnFlatten);
            this.grButtons.Controls.Add(this.btnSellBid);
            this.grButtons.Controls.Add(this.btnBuyBid);
            this.grButtons.Controls.Add(this.btnSellAsk);
            this.grButtons.Controls.Add(this.btnBuyAsk);
            resources.ApplyResources(this.grButtons, "grButtons");
            this.grButtons.Name = "grButtons";
            this.grButtons.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Office2003;
            this.grButtons.TabStop = false;
            // 
            // btnReverse
            // 
            this.btnReverse.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnReverse, "btnReverse");
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.UseVisualStyleBackColor = false;
            this.btnReverse.Click += new System.EventHandler(this.OnReverseClick);
            // 
            // btnFlatten
            // 
            this.btnFlatten.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnFlatten, "btnFlatten");
            this.btnFlatten.Name = "btnFlatten";
            this.btnFlatten.UseVisualStyleBackColor = false;
            this.btnFlatten.Click += new System.EventHandler(this.OnFlattenClick);
            // 
            // btnSellBid
            // 
            this.btnSellBid.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnSellBid, "btnSellBid");
            this.btnSellBid.Name = "btnSellBid";
            this.btnSellBid.UseVisualStyleBackColor = false;
            this.btnSellBid.Click += new System.EventHandler(this.OnSellBidClick);
            // 
            // btnBuyBid
            // 
            this.btnBuyBid.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnBuyBid, "btnBuyBid");
            this.btnBuyBid.Name = "btnBuyBid";
            this.btnBuyBid.UseVisualStyleBackColor = false;
            this.btnBuyBid.Click += new System.EventHandler(this.OnBuyBidClick);
            // 
            // btnSellAsk
            // 
            this.btnSellAsk.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnSellAsk, "btnSellAsk");
            this.btnSellAsk.Name = "btnSellAsk";
            this.btnSellAsk.UseVisualStyleBackColor = false;
            this.btnSellAsk.Click += new System.EventHandler(this.OnSellAskClick);
            // 
            // btnBuyAsk
            // 
            this.btnBuyAsk.ButtonRoundedEdgeValue = 11F;
            resources.ApplyResources(this.btnBuyAsk, "btnBuyAsk");
            this.btnBuyAsk.Name = "btnBuyAsk";
            this.btnBuyAsk.UseVisualStyleBackColor = false;
            this.btnBuyAsk.Click += new System.EventHandler(this.OnBuyAskClick);
            // 
            // grFA
            // 
            this.grFA.Controls.Add(this.cmbProfile);
            this.grFA.Controls.Add(this.faProfile);
            resources.ApplyResources(this.grFA, "grFA");
            this.grFA.Name = "grFA";
            this.grFA.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Office2003;
            this.grFA.TabStop = false;
            // 
            // cmbProfile
            // 
            resources.ApplyResources(this.cmbProfile, "cmbProfile");
            this.cmbProfile.ListProperties.CheckBoxDataMember = "";
            this.cmbProfile.ListProperties.DataSource = null;
            this.cmbProfile.ListProperties.DisplayMember = "";
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.OnProfileSelectedIndexChanged);
            // 
            // faProfile
            // 
            resources.ApplyResources(this.faProfile, "faProfile");
            this.faProfile.BackColor = System.Drawing.Color.Transparent;
            this.faProfile.Name = "faProfile";
            // 
            // CtlTrading
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grButtons);
            this.Controls.Add(this.grFA);
            this.Controls.Add(this.grExpires);
            this.Controls.Add(this.nGrouper1);
            this.Controls.Add(this.grTradeOptions);
            this.Name = "CtlTrading";
            this.grTradeOptions.ResumeLayout(false);
            this.grTradeOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).EndInit();
            this.nGrouper1.ResumeLayout(false);
            this.nGrouper1.PerformLayout();
            this.grExpires.ResumeLayout(false);
            this.grExpires.PerformLayout();
            this.grButtons.ResumeLayout(false);
            this.grFA.ResumeLayout(false);
            this.grFA.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
