using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.Collections;
using Nevron.UI;
using Nevron.UI.WinForm;
using Nevron.UI.WinForm.Controls;

using ValbeZa.Plugins;
using ValbeZa.Controls;

namespace ValbeZa.RealtimeManager.SimulateDatafeed
{
    /// <summary>
    /// CtlSimulationDatafeedParameters
    /// </summary>
    public class CtlSimulationDatafeedParameters : DatafeedConnectParamsControlBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel TableLayoutPanelMain;
        private Panel PanelMain;
        private NTextBox TextBoxInstrumentsAllowed;
        private NTextBox TextBoxTradingTimeResolution;
        private CheckBox CheckBoxExternalTradingTime;
        private AlroniaComboBox ComboBoxTradingTimeMarket;
        private RadioButton RadioButtonSimulated;
        private RadioButton RadioButtonLive;
        private NGroupBox GroupBoxGeneral;
        private NGroupBox GroupBoxTradingMode;
        private NGroupBox GroupBoxAccountValues;
        private NNumericUpDown NumericCashBalance;
        private NNumericUpDown NumericMarketValue;
        private NNumericUpDown NumericUsedMargin;
        private NNumericUpDown NumericRealizedPnL;
        private NNumericUpDown NumericFullInitialMargin;
        private NNumericUpDown NumericTradingFee;
        private NNumericUpDown NumericHistoricalBars;
        private NNumericUpDown NumericHistoricalDays;

        #endregion

        #region Constructors

        public CtlSimulationDatafeedParameters()
        {
            // Must run first so the child controls exist before anything else touches them.
            InitializeComponent();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Always yields the default Currencies value; assignments are dropped.
        /// </summary>
        private Currencies SelectedCurrency
        {
            get
            {
                return default(Currencies);
            }
            set
            {
            }
        }

        /// <summary>
        /// Always reads as live mode whatever was assigned.
        /// </summary>
        private bool IsLiveTradingMode
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        #endregion

        #region Private methods

        private void InitializeControls()
        {
        }

        #endregion

        #region Override Properties

        /// <summary>
        /// Always reports edit mode; an assigned value is ignored.
        /// </summary>
        public override bool IsEditMode
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// The getter always returns null and the setter discards its value, so assigning
        /// parameters and reading them back does not round-trip.
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Always reports the panel as valid, so validation here never blocks.
        /// </summary>
        public override bool CheckIsValid()
        {
            return true;
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
        }
        #endregion

        #region Static Properties

        public static IInstrumentsFilter DefaultInstrumentFilter
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region Events

        private void CtlSimulationDatafeedParameters_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Clean up
        /// <summary>
        /// The components container is disposed only on an explicit dispose and only if it was
        /// created; base.Dispose runs last in every case so base cleanup is never skipped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
        }

        #endregion
    }
}
