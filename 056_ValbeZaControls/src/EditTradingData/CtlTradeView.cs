/*
 * Edits one trade in a panel of inputs. Setting Trade copies the trade's values into the controls;
 * UpdateFromUI copies them back into the held trade, filling a missing entry or exit price from
 * historical bar data. The held trade is one object used in both directions, so the caller reads
 * the result through Trade or Position after UpdateFromUI has run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper.TradingManager;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;
using JaldaVel.Helper;

namespace ValbeZa.Controls.EditTradingData
{

    public class CtlTradeView : UserControl
    {

        private Trade editTrade;
        private bool allowTypeEditing;
        private IContainer components;
        private NTextBox txtEntryOrderReason;
        private AlroniaDateTimePicker timeToDate1;
        private AlroniaComboBox cbPositionType;
        private CtlInstrumentInput instrumentInput;
        private NNumericUpDown nQuantity;
        private NNumericUpDown nEntryPrice;
        private AlroniaComboBox4TimeFrames cbTimeFrame;
        private NTextBox txtExitOrderReason;
        private AlroniaDateTimePicker dtpExitDate;
        private NNumericUpDown nExitPrice;
        private NNumericUpDown nCommission;
        private NTextBox txtExitRemarks;
        private NNumericUpDown priority;
        private NNumericUpDown nNumericUpDown1;
        private NNumericUpDown nNumericUpDown2;
        private AlroniaDateTimePicker dateTimePicker1;
        private NCheckBox chkActive;
        private Panel pnlMain;

        /// <summary>
        /// Time frame of the created-date picker; the constructor sets it to the core default.
        /// </summary>
        private ValbeZa.Plugins.TimeFrame timeFrame
        {
            get { return this.timeToDate1.TimeFrame; }
            set
            {
                this.timeToDate1.TimeFrame = value;
            }
        }

        /// <summary>
        /// Setting Position only swaps the held trade; unlike Trade it does not refresh the
        /// controls.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Trade Position
        {
            get
            {
                return this.editTrade;
            }
            set
            {
                this.editTrade = value;
            }
        }

        /// <summary>
        /// The trade shown for editing: setting it shows its values in the controls.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Trade Trade
        {
            get { return Position; }
            set
            {
                Position = value ?? new Trade();
                InitializeTradeEditMode();
            }
        }

        /// <summary>
        /// Whether the entered trade may be taken.
        /// </summary>
        [Browsable(false)]
        public bool IsValid => ValidateTrade();

        /// <summary>
        /// Where the number boxes show their up-down buttons (None hides them).
        /// </summary>
        [DefaultValue(GlobalUtilities.WindowsUpDownButtons.Right)]
        public GlobalUtilities.WindowsUpDownButtons ShowUpDown
        {
            get { return showUpDown; }
            set
            {
                showUpDown = value;
                // Only number boxes placed directly in pnlMain are changed; inside each box every
                // child that is not the text part is shown or hidden as the buttons.
                foreach (var box in pnlMain.Controls.OfType<NNumericUpDown>())
                {
                    box.UpDownAlign = value == GlobalUtilities.WindowsUpDownButtons.Left ? LeftRightAlignment.Left : LeftRightAlignment.Right;
                    foreach (Control part in box.Controls)
                        if (!(part is TextBoxBase))
                            part.Visible = value != GlobalUtilities.WindowsUpDownButtons.None;
                }
            }
        }
        private GlobalUtilities.WindowsUpDownButtons showUpDown = GlobalUtilities.WindowsUpDownButtons.Right;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowTypeEditing
        {
            get { return true; }
            set
            {
                this.allowTypeEditing = value;
            }
        }
        


        /// <summary>
        /// Controls must exist before the time frame and position types are set, so
        /// InitializeComponent runs first. The combo holds the PositionType values themselves, so
        /// setting SelectedItem to a trade's Type selects the match.
        /// </summary>
        public CtlTradeView()
        {
            allowTypeEditing = true;
            editTrade = new Trade();

            InitializeComponent();
            
            this.timeFrame = Core.Instance.DefaultTimeFrame;
            this.cbPositionType.Items.AddRange(new object[] { PositionType.Long, PositionType.Short });
        }

        /// <summary>
        /// EditAll enables the whole control and the mode with value 0 disables it; any other mode
        /// leaves Enabled as it is.
        /// </summary>
        public void SetMode(EditTradingDataMode mode)
        {
            switch (mode)
            {
                case EditTradingDataMode.EditAll:
                    this.Enabled = true;
                    break;
                case 0:
                    this.Enabled = false;
                    break;
            }
        }

        private void InitializeTradeViewMode()
        {
        }

        /// <summary>
        /// Shows the held trade's values in the controls, the reverse of UpdateFromUI.
        /// </summary>
        private void InitializeTradeEditMode()
        {
            cbPositionType.SelectedItem = editTrade.Type;
            instrumentInput.Value = editTrade.Instrument;
            SetNumber(nQuantity, editTrade.Quantity);
            SetNumber(nEntryPrice, editTrade.EntryPrice);
            SetNumber(nExitPrice, editTrade.ExitPrice);
            SetNumber(nCommission, editTrade.Commission);
            SetNumber(priority, editTrade.Priority);
            txtEntryOrderReason.Text = editTrade.EntryReason;
            txtExitOrderReason.Text = editTrade.ExitReason;
            txtExitRemarks.Text = editTrade.Comment;
            chkActive.Checked = editTrade.Active;
            // A date below the picker's MinDate is skipped and the picker keeps its current value,
            // since such a date lies below the range the picker accepts.
            if (editTrade.CreatedDateTime >= timeToDate1.MinDate)
                timeToDate1.DateTime = editTrade.CreatedDateTime;
            if (editTrade.ExitDate >= dtpExitDate.MinDate)
                dtpExitDate.Value = editTrade.ExitDate;
        }

        /// <summary>
        /// DecimalPlaces and Maximum are set before Value so a large or fractional number fits the
        /// box; the double-to-decimal cast throws for NaN or for values outside decimal's range.
        /// </summary>
        private static void SetNumber(NNumericUpDown box, double value)
        {
            box.DecimalPlaces = 5;
            box.Maximum = decimal.MaxValue;
            box.Value = (decimal)value;
        }


        /// <summary>
        /// Update the trade in this class from the UI (and not the object!)
        /// </summary>
        public void UpdateFromUI()
        {
            // Any exception is logged and swallowed, so fields written before the failing step
            // keep their new values and the rest keep the old ones; with no position type selected
            // the cast on the first line throws and nothing changes.
            try
            {
                editTrade.Type = (PositionType)cbPositionType.SelectedItem;
                editTrade.EntryPrice = (double)nEntryPrice.Value;
                editTrade.ExitPrice = (double)nExitPrice.Value;
                editTrade.EntryReason = string.IsNullOrEmpty(this.txtEntryOrderReason.Text) ? "none" : txtEntryOrderReason.Text;
                editTrade.ExitReason = string.IsNullOrEmpty(this.txtExitOrderReason.Text) ? "none" : txtExitOrderReason.Text;
                editTrade.Priority = (int)this.priority.Value;
                editTrade.Instrument = (Instrument)this.instrumentInput.Value;
                editTrade.CreatedDateTime = this.timeToDate1.DateTime;

                // A zero or negative entry price is replaced by the bar's open of the entered
                // instrument at the entered entry date, rounded to tick size.
                if (this.editTrade.EntryPrice <= 0)
                {
                    // The bar is looked up in the core default time frame, not the time frame
                    // shown in the date picker.
                    editTrade.EntryPrice = this.editTrade.Instrument.Round2TickSize(HistoricalDataManager
                        .Instance.GetInstrumentUpdate(this.editTrade.Instrument, Core.Instance.DefaultTimeFrame,
                            this.editTrade.CreatedDateTime).Open);
                }

                // ExitDate here is still the trade's previous value, since the picker is copied in
                // only at the end; the exit price is filled only when that date is not before the
                // entry date.
                if (this.editTrade.ExitPrice <= 0 && this.editTrade.ExitDate >= editTrade.CreatedDateTime)
                {
                    editTrade.ExitPrice = this.editTrade.Instrument.Round2TickSize(HistoricalDataManager
                        .Instance.GetInstrumentUpdate(this.editTrade.Instrument, Core.Instance.DefaultTimeFrame,
                            this.editTrade.ExitDate).Open);
                }

                // True only when the commission box times the trade's current quantity is exactly
                // 0.005 and the box value truncates to 0; for example 0.005 with quantity 1 gives
                // true, while 0.005 with quantity 2 gives 0.01, so false.
                bool bCommissionZeroException = .005m == this.nCommission.Value * this.editTrade.Quantity && 0 == Convert.ToInt32(this.nCommission.Value);
                
                if (this.editTrade.Commission < .01 && false == bCommissionZeroException )
                {
                    editTrade.Commission = .005 * this.editTrade.Quantity;
                }

                // Quantity is copied after the commission check, so that check used the quantity
                // the trade held before this update.
                editTrade.Quantity = (int)this.nQuantity.Value;
                editTrade.Comment = this.txtExitRemarks.Text;
                editTrade.Commission = (double)this.nCommission.Value;

                editTrade.Active = this.chkActive.Checked;
                editTrade.ExitDate = this.dtpExitDate.Value;
            } catch (Exception e)
            {
                Log.Print(Log.ERROR, e.ToString());
            }
        }

        public bool ValidateTrade()
        {
            return true;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the inputs and adds them to pnlMain, a FlowLayoutPanel, so they appear in the
        /// order added; ShowUpDown relies on the number boxes being direct children of that panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtEntryOrderReason = new NTextBox();
            this.timeToDate1 = new AlroniaDateTimePicker();
            this.cbPositionType = new AlroniaComboBox();
            this.instrumentInput = new CtlInstrumentInput();
            this.nQuantity = new NNumericUpDown();
            this.nEntryPrice = new NNumericUpDown();
            this.cbTimeFrame = new AlroniaComboBox4TimeFrames();
            this.txtExitOrderReason = new NTextBox();
            this.dtpExitDate = new AlroniaDateTimePicker();
            this.nExitPrice = new NNumericUpDown();
            this.nCommission = new NNumericUpDown();
            this.txtExitRemarks = new NTextBox();
            this.priority = new NNumericUpDown();
            this.nNumericUpDown1 = new NNumericUpDown();
            this.nNumericUpDown2 = new NNumericUpDown();
            this.dateTimePicker1 = new AlroniaDateTimePicker();
            this.chkActive = new NCheckBox();
            this.pnlMain = new FlowLayoutPanel();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.txtEntryOrderReason);
            this.pnlMain.Controls.Add(this.timeToDate1);
            this.pnlMain.Controls.Add(this.cbPositionType);
            this.pnlMain.Controls.Add(this.instrumentInput);
            this.pnlMain.Controls.Add(this.nQuantity);
            this.pnlMain.Controls.Add(this.nEntryPrice);
            this.pnlMain.Controls.Add(this.cbTimeFrame);
            this.pnlMain.Controls.Add(this.txtExitOrderReason);
            this.pnlMain.Controls.Add(this.dtpExitDate);
            this.pnlMain.Controls.Add(this.nExitPrice);
            this.pnlMain.Controls.Add(this.nCommission);
            this.pnlMain.Controls.Add(this.txtExitRemarks);
            this.pnlMain.Controls.Add(this.priority);
            this.pnlMain.Controls.Add(this.nNumericUpDown1);
            this.pnlMain.Controls.Add(this.nNumericUpDown2);
            this.pnlMain.Controls.Add(this.dateTimePicker1);
            this.pnlMain.Controls.Add(this.chkActive);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";

            this.Controls.Add(this.pnlMain);
            this.Name = "CtlTradeView";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
