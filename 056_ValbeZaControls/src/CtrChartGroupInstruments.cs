/*
 * A user control that lets the user pick an instrument list and then an instrument from it.
 * Selecting a list in the combo box loads that list's instruments into the instrument input. Core
 * and InstrumentsList pass straight through to the two child controls, and the selected list is
 * read back from the combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class CtrChartGroupInstruments : UserControl
    {
        #region Constructor

        public CtrChartGroupInstruments()
        {
            InitializeComponent();
        }
        #endregion

        #region Fields

        private InstrumentSelectionMode _mode;
        private ICore _core;

        private System.ComponentModel.IContainer components;
        private CtlInstrumentListsComboBox instrumentListsComboBox;
        private CtlInstrumentInput instrumentInput;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelBottom;
        private AlroniaCheckBox checkBox;

        #endregion

        #region Properties

        public bool AllowEmptyList { get; set; }
        public InstrumentSelectionMode Mode
        {
            get { return _mode; }
            set { _mode = value;}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICore Core
        {
            get { return _core; }
            set
            {
                _core = value;
                // Both child controls receive the same core. This works only after
                // InitializeComponent has created them, which the constructor does first.
                instrumentInput.Core = value;
                instrumentListsComboBox.Core = value;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IEnumerable<IInstrumentsList> InstrumentsList
        {
            get { return instrumentListsComboBox.InstrumentsList; }
            set { instrumentListsComboBox.InstrumentsList = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IInstrumentsList GetSelectedList(Currencies? basketCurrency = null)
        {
            return instrumentListsComboBox.SelectedList;
        }

        #endregion

        #region Public Methods

        public bool ValidateInstruments()
        {
            // An empty symbol counts as valid. A typed symbol is valid only when the input
            // resolved it to an instrument.
            if (string.IsNullOrEmpty(instrumentInput.Symbol))
            {
                return true;
            }
            return instrumentInput.Instrument != null;
        }

        public void SetInstrument(IInstrument instrument)
        {
            instrumentInput.SetInstrument(instrument);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Refresh Instruments when Instruments-List changed
        /// </summary>
        private void instrumentListsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected list replaces the instruments offered in the input.
            instrumentInput.SetInstruments(instrumentListsComboBox.SelectedList);
        }

        private void instrumentInput_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                    // ENTER should select the currently highlighted item
                case Keys.Enter:
                    // SuppressKeyPress also marks the key as handled, so the Enter keystroke does
                    // not reach the input as a character.
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void OnInstrumentsListEvent(object sender, InstrumentsListEventArgs e)
        {
            // Only this event name also records the value as a subscription in the input; every
            // event is still forwarded to the combo box.
            if (e.EventName == IEvent.AdditionalAPIMethods.DistrikeTradeDataSubscribed)
            {
                this.instrumentInput.AddDistribTradeSubscribed(e.Value);
            }
            this.instrumentListsComboBox.OnEvent(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WinForms docks controls in reverse order of how they were added. panelTop, added last,
        /// therefore takes the top 25 pixels first, and panelBottom fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.instrumentListsComboBox = new CtlInstrumentListsComboBox();
            this.checkBox = new AlroniaCheckBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.instrumentInput = new CtlInstrumentInput();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.instrumentListsComboBox);
            this.panelTop.Controls.Add(this.checkBox);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(250, 25);
            this.panelTop.TabIndex = 0;
            // 
            // instrumentListsComboBox
            // 
            this.instrumentListsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.instrumentListsComboBox.Name = "instrumentListsComboBox";
            this.instrumentListsComboBox.TabIndex = 0;
            this.instrumentListsComboBox.SelectedIndexChanged += new System.EventHandler(this.instrumentListsComboBox_SelectedIndexChanged);
            // 
            // checkBox
            // 
            this.checkBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.checkBox.Name = "checkBox";
            this.checkBox.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.instrumentInput);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.TabIndex = 1;
            // 
            // instrumentInput
            // 
            this.instrumentInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.instrumentInput.Name = "instrumentInput";
            this.instrumentInput.TabIndex = 0;
            this.instrumentInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.instrumentInput_KeyDown);
            // 
            // CtrChartGroupInstruments
            // 
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "CtrChartGroupInstruments";
            this.Size = new System.Drawing.Size(250, 55);
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
