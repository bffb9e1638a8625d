/*
 * A quantity picker: a NumericUpDown with + and - buttons that step by its Increment, clamped to
 * its Minimum and Maximum. QuantityChanged is raised with null args after each button step.
 * ValueChanged relays every change the NumericUpDown reports, whether it comes from typing or from
 * a step. The price and auto-submit properties hold no state: reads give 0 or true, and writes are
 * ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace OrderEntryPanels
{
    /// <summary>
    /// User Control to Choose Quantity, Add Quantity, Reduce Quantity or Set Quantity
    /// </summary>
    internal class OrderEntryPanel : AlroniaBaseUserControl
    {

        #region Designer Controls

        private bool m_initialized;
        /// <summary>
        /// Backs QuantityChanged and is invoked only from the button steps.
        /// </summary>
        private EventHandler m_QuantityValueChangedEventHandler;
        /// <summary>
        /// Backs ValueChanged and is invoked from the NumericUpDown's own ValueChanged.
        /// </summary>
        private EventHandler m_ValueChangedEventHandler;

        private IContainer components;
        private NumericUpDown nupdChooseQuantity;
        private Button btnIncreaseQuantity;
        private Button btnReduceQuantity;

        #endregion

        #region constructros

        public OrderEntryPanel()
        {
            this.InitializeComponent();
            m_initialized = true;
        }
        #endregion
        #region public events

        /// <summary>
        /// Define a Event to fire when Numeric Value Was changed
        /// </summary>
        public event EventHandler QuantityChanged
        {
            add
            {
                m_QuantityValueChangedEventHandler += value;
            }
            remove
            {
                m_QuantityValueChangedEventHandler -= value;
            }
        }

        public event EventHandler ValueChanged
        {
            add
            {
                m_ValueChangedEventHandler += value;
            }
            remove
            {
                m_ValueChangedEventHandler -= value;
            }
        }

        #endregion public events
        #region properties

        public decimal Price
        {
            get { return 0; }
            set { }
        }

        public decimal StopPrice
        {
            get { return 0; }
            set { }
        }

        public decimal LimitPrice
        {
            get { return 0; }
            set { }
        }

        public decimal TakeProfitPrice
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// The getter truncates the two-decimal value (2.75 reads as 2). The setter throws
        /// ArgumentOutOfRangeException outside Minimum..Maximum.
        /// </summary>
        public int Quantity
        {
            get { return (int)this.nupdChooseQuantity.Value; }
            set { this.nupdChooseQuantity.Value = value; }
        }

        public bool IsAutoSubmit
        {
            get { return true; }
            set { }
        }

        #endregion properties
        #region methodes

        /// <summary>
        /// Increase Quantity by Defined Value
        /// </summary>
        private void IncreaseQuantity()
        {
            // With the default Increment of 1, a value of 9999998.5 steps to the Maximum of
            // 9999999. At the Maximum the value stays put, so no ValueChanged fires, but
            // QuantityChanged still does.
            this.nupdChooseQuantity.Value = Math.Min(this.nupdChooseQuantity.Maximum, this.nupdChooseQuantity.Value + this.nupdChooseQuantity.Increment);
            if (m_QuantityValueChangedEventHandler != null)
                m_QuantityValueChangedEventHandler(this, null);
        }

        /// <summary>
        /// Reduce Quantity by Defined Value
        /// </summary>
        private void ReduceQuantitiy()
        {
            // With the default Minimum of 0 and Increment of 1, a value of 0.5 steps down to 0.
            this.nupdChooseQuantity.Value = Math.Max(this.nupdChooseQuantity.Minimum, this.nupdChooseQuantity.Value - this.nupdChooseQuantity.Increment);
            if(m_QuantityValueChangedEventHandler != null)
                m_QuantityValueChangedEventHandler(this, null);
        }

        #endregion
        #region events

        private void btnIncreaseQuantity_Click(object sender, EventArgs e)
        {
            this.IncreaseQuantity();
        }

        private void btnReduceQuantity_Click(object sender, EventArgs e)
        {
            this.ReduceQuantitiy();
        }

        private void nupdChooseQuantity_ValueChanged(object sender, EventArgs e)
        {
            if (m_ValueChangedEventHandler != null)
                m_ValueChangedEventHandler(this, e);
        }

        #endregion events

        /// <summary>
        /// Returning true without calling the base marks every dialog key as handled, so Tab,
        /// Enter, Escape and the arrow keys get no dialog processing here; Tab, for example, does
        /// not move focus.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The int array gives a Maximum of 9999999, and DecimalPlaces 2 allows fractional entries
        /// that Quantity then truncates.
        /// </summary>
        private void InitializeComponent()
        {
            this.nupdChooseQuantity = new System.Windows.Forms.NumericUpDown();
            this.btnIncreaseQuantity = new System.Windows.Forms.Button();
            this.btnReduceQuantity = new System.Windows.Forms.Button();


            ((System.ComponentModel.ISupportInitialize)(this.nupdChooseQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // nupdChooseQuantity
            // 
            this.nupdChooseQuantity.DecimalPlaces = 2;
            this.nupdChooseQuantity.Location = new System.Drawing.Point(2, 18);
            this.nupdChooseQuantity.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.nupdChooseQuantity.Name = "nupdChooseQuantity";
            this.nupdChooseQuantity.Size = new System.Drawing.Size(69, 20);
            this.nupdChooseQuantity.TabIndex = 1;
            this.nupdChooseQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nupdChooseQuantity.ValueChanged += new System.EventHandler(this.nupdChooseQuantity_ValueChanged);
            // 
            // btnIncreaseQuantity
            // 
            this.btnIncreaseQuantity.Location = new System.Drawing.Point(-1, 0);
            this.btnIncreaseQuantity.Name = "btnIncreaseQuantity";
            this.btnIncreaseQuantity.Size = new System.Drawing.Size(33, 16);
            this.btnIncreaseQuantity.TabIndex = 5;
            this.btnIncreaseQuantity.Text = "+";
            this.btnIncreaseQuantity.UseVisualStyleBackColor = true;
            this.btnIncreaseQuantity.Click += new System.EventHandler(this.btnIncreaseQuantity_Click);
            // 
            // btnReduceQuantity
            // 
            this.btnReduceQuantity.Location = new System.Drawing.Point(31, 0);
            this.btnReduceQuantity.Name = "btnReduceQuantity";
            this.btnReduceQuantity.Size = new System.Drawing.Size(33, 16);
            this.btnReduceQuantity.TabIndex = 4;
            this.btnReduceQuantity.Text = "-";
            this.btnReduceQuantity.UseVisualStyleBackColor = true;
            this.btnReduceQuantity.Click += new System.EventHandler(this.btnReduceQuantity_Click);
            // 
            // OrderEntryPanel
            // 
            this.Controls.Add(this.btnIncreaseQuantity);
            this.Controls.Add(this.btnReduceQuantity);
            this.Controls.Add(this.nupdChooseQuantity);
            this.Name = "OrderEntryPanel";
            this.Size = new System.Drawing.Size(80, 38);
            ((System.ComponentModel.ISupportInitialize)(this.nupdChooseQuantity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
