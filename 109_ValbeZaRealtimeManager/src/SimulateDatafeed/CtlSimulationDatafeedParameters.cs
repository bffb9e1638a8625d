/*
 * Edits a simulation account connection's settings: its currency, its starting cash balance, and
 * whether orders fill at bid/ask or at the last price. ConnectParameters turns the controls into a
 * parameter dictionary, and its setter applies a dictionary back key by key. SetUpDefaults loads
 * fixed defaults first and then overlays the connection's stored parameters. IsEditMode and the
 * Load handler both disable the account values group for an existing account, while the trading
 * mode stays editable. The layout is built in code, and the currency list is filled before any
 * value is set.
 */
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
        private ComboBox ComboBoxCurrency;
        private bool _isEditMode;

        /// <summary>
        /// The cash balance a new simulation account starts with.
        /// </summary>
        private const decimal DefaultCashBalance = 100000m;

        #endregion

        #region Constructors

        public CtlSimulationDatafeedParameters()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// The account's currency; with none picked, US dollars.
        /// </summary>
        private Currencies SelectedCurrency
        {
            get
            {
                // Falls back to USD when nothing is selected or the item is not a Currencies
                // value, so ConnectParameters always carries a currency even though CheckIsValid
                // rejects an empty selection.
                return ComboBoxCurrency.SelectedItem is Currencies ? (Currencies)ComboBoxCurrency.SelectedItem : Currencies.USD;
            }
            set
            {
                ComboBoxCurrency.SelectedItem = value;
            }
        }

        /// <summary>
        /// Live mode fills orders at the live bid and ask; simulated mode at the last price.
        /// </summary>
        private bool IsLiveTradingMode
        {
            get
            {
                return RadioButtonLive.Checked;
            }
            set
            {
                // Both buttons are set explicitly so that exactly one is checked afterwards,
                // whatever state they were in before.
                RadioButtonLive.Checked = value;
                RadioButtonSimulated.Checked = !value;
            }
        }

        #endregion

        #region Private methods

        private void InitializeControls()
        {
            ComboBoxCurrency.Items.Clear();
            // Adds every Currencies value in enum order, so SelectedCurrency can select any value
            // the enum defines.
            foreach (Currencies currency in Enum.GetValues(typeof(Currencies)))
                ComboBoxCurrency.Items.Add(currency);
            // The maximum is raised before any value is assigned, so balances such as the 100000
            // default fit within the control's range.
            NumericCashBalance.Maximum = decimal.MaxValue;
            NumericCashBalance.DecimalPlaces = 2;
            NumericCashBalance.ThousandsSeparator = true;
        }

        #endregion

        #region Override Properties

        /// <summary>
        /// An account that exists keeps its currency and starting cash.
        /// </summary>
        public override bool IsEditMode
        {
            get
            {
                return _isEditMode;
            }
            set
            {
                _isEditMode = value;
                GroupBoxAccountValues.Enabled = !value;
            }
        }

        /// <summary>
        /// The currency, the starting cash and where orders are triggered (bid/ask in live mode,
        /// last price in simulated mode), as the simulation account reads them.
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                // Cash goes out as a double although the control holds a decimal, and TriggerOn is
                // one of two constants picked from the live radio button.
                return new DatafeedConnectParameters
                {
                    { SimulationConnectParametersConsts.Currency, SelectedCurrency },
                    { SimulationConnectParametersConsts.CashValue, (double)NumericCashBalance.Value },
                    { SimulationConnectParametersConsts.TriggerOn, IsLiveTradingMode ? SimulationConnectParametersConsts.TriggerOnAskBid : SimulationConnectParametersConsts.TriggerOnLast },
                };
            }
            set
            {
                // A null dictionary leaves every control as it is, and SetUpDefaults relies on
                // this for a connection without parameters.
                if (value == null)
                    return;
                object currency, cash, triggerOn;
                // Each key is applied only when present, so missing keys keep the current values;
                // a currency stored as anything other than a Currencies value is ignored.
                if (value.TryGetValue(SimulationConnectParametersConsts.Currency, out currency) && currency is Currencies)
                    SelectedCurrency = (Currencies)currency;
                if (value.TryGetValue(SimulationConnectParametersConsts.CashValue, out cash))
                    NumericCashBalance.Value = Convert.ToDecimal(cash, System.Globalization.CultureInfo.InvariantCulture);
                if (value.TryGetValue(SimulationConnectParametersConsts.TriggerOn, out triggerOn))
                    IsLiveTradingMode = Convert.ToInt32(triggerOn, System.Globalization.CultureInfo.InvariantCulture) == SimulationConnectParametersConsts.TriggerOnAskBid;
            }
        }

        #endregion

        #region Override methods

        /// <summary>
        /// An account needs a currency and some cash to start with.
        /// </summary>
        public override bool CheckIsValid()
        {
            // Cash must be strictly positive, so a zero balance is rejected, as is an empty
            // currency selection.
            return ComboBoxCurrency.SelectedItem != null && NumericCashBalance.Value > 0;
        }

        /// <summary>
        /// The connection's own parameters; for a new one US dollars, the default cash balance
        /// and live mode.
        /// </summary>
        public override void SetUpDefaults(AccountConnection connection)
        {
            // Defaults come first so that the stored parameters, applied last, win for every key
            // they contain; with a null connection only the defaults remain.
            SelectedCurrency = Currencies.USD;
            NumericCashBalance.Value = DefaultCashBalance;
            IsLiveTradingMode = true;
            ConnectParameters = connection?.DatafeedParameters;
        }
        #endregion

        #region Static Properties

        public static IInstrumentsFilter DefaultInstrumentFilter
        {
            get
            {
                return new InstrumentsFilter();
            }
        }
        #endregion

        #region Events

        private void CtlSimulationDatafeedParameters_Load(object sender, EventArgs e)
        {
            // Reapplies the edit-mode lock when the control loads, matching the IsEditMode setter.
            GroupBoxAccountValues.Enabled = !IsEditMode;
        }
        #endregion

        #region Clean up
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

        /// <summary>
        /// Places the two group boxes in the first two rows of a one-column table;
        /// InitializeControls runs last so the currency list and cash settings are ready before
        /// values are assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TableLayoutPanelMain = new TableLayoutPanel();
            this.GroupBoxAccountValues = new NGroupBox();
            this.GroupBoxTradingMode = new NGroupBox();
            this.ComboBoxCurrency = new ComboBox();
            this.NumericCashBalance = new NNumericUpDown();
            this.RadioButtonLive = new RadioButton();
            this.RadioButtonSimulated = new RadioButton();
            this.SuspendLayout();

            this.ComboBoxCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxCurrency.Name = "ComboBoxCurrency";
            this.NumericCashBalance.Name = "NumericCashBalance";
            var accountValues = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            accountValues.Controls.Add(new Label { Text = "Currency", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            accountValues.Controls.Add(this.ComboBoxCurrency, 1, 0);
            accountValues.Controls.Add(new Label { Text = "Cash balance", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            accountValues.Controls.Add(this.NumericCashBalance, 1, 1);
            this.GroupBoxAccountValues.Text = "Account values";
            this.GroupBoxAccountValues.Dock = DockStyle.Fill;
            this.GroupBoxAccountValues.Height = 80;
            this.GroupBoxAccountValues.Controls.Add(accountValues);

            this.RadioButtonLive.Name = "RadioButtonLive";
            this.RadioButtonLive.Text = "Live: orders fill at the bid and ask";
            this.RadioButtonLive.AutoSize = true;
            this.RadioButtonLive.Dock = DockStyle.Top;
            this.RadioButtonSimulated.Name = "RadioButtonSimulated";
            this.RadioButtonSimulated.Text = "Simulated: orders fill at the last price";
            this.RadioButtonSimulated.AutoSize = true;
            this.RadioButtonSimulated.Dock = DockStyle.Top;
            this.GroupBoxTradingMode.Text = "Trading mode";
            this.GroupBoxTradingMode.Dock = DockStyle.Fill;
            this.GroupBoxTradingMode.Height = 70;
            this.GroupBoxTradingMode.Controls.Add(this.RadioButtonSimulated);
            this.GroupBoxTradingMode.Controls.Add(this.RadioButtonLive);

            this.TableLayoutPanelMain.Dock = DockStyle.Fill;
            this.TableLayoutPanelMain.ColumnCount = 1;
            this.TableLayoutPanelMain.RowCount = 3;
            this.TableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            this.TableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.TableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanelMain.Controls.Add(this.GroupBoxAccountValues, 0, 0);
            this.TableLayoutPanelMain.Controls.Add(this.GroupBoxTradingMode, 0, 1);

            this.Controls.Add(this.TableLayoutPanelMain);
            this.Name = "CtlSimulationDatafeedParameters";
            this.Size = new System.Drawing.Size(360, 200);
            this.Load += new EventHandler(this.CtlSimulationDatafeedParameters_Load);
            this.ResumeLayout(false);
            InitializeControls();
        }

        #endregion
    }
}
