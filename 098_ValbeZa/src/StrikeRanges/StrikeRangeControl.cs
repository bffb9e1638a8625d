/*
 * Lets the user choose either a count of strikes or a range: two radio buttons pick the mode, each
 * mode has its own numeric box, and a check box adds one more flag. Every user change raises one
 * settings-changed event whose arguments carry the active mode's value as both bounds, along with
 * the mode and the check box state. A shared SuppressEvents flag silences the change handlers
 * while code sets values itself. ResetToDefaults and ApplyRangeState work this way and then raise
 * at most one event directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.ChartManager.Options.Args;
using ValbeZa.ChartManager.Options.States;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using StrikeRangeEvents;

namespace StrikeRanges
{
    internal class StrikeRangeControl : BaseUserControl
    {
        #region Private Members

        /// <summary>
        /// Subscribers added through AddSettingsChanged; raised from the change handlers,
        /// ResetToDefaults and ApplyRangeState.
        /// </summary>
        private EventHandler<StrikeRangeChangedArgs> _strikeRangeChanged;
        private String _text = "";

        private IContainer components;
        private Label _titleLabel;
        private FlowLayoutPanel _flowLayoutPanel;
        private NNumericUpDown _rangeUpDown;
        private Label _rangeLabel;
        private NNumericUpDown _strikesUpDown;
        private AlroniaRadioButton _strikesRadioButton;
        private AlroniaRadioButton _rangeRadioButton;
        private NCheckBox _optionCheckBox;
        private Label _hintLabel;
        private ToolTip _toolTip;

        #endregion

        #region Public Delegates

        public String Caption
        {
            get => _text;
        }

        public void SetCaption(String value)
        {
            _text = value;
        }

        public void AddSettingsChanged(EventHandler<StrikeRangeChangedArgs> value)
        {
            _strikeRangeChanged += value;
        }

        public void RemoveSettingsChanged(EventHandler<StrikeRangeChangedArgs> value)
        {
            _strikeRangeChanged -= value;
        }

        #endregion

        #region Private Properties

        private double Strikes
        {
            get => (double)_strikesUpDown.Value;
            // The explicit double-to-decimal conversion throws OverflowException for NaN,
            // infinities and values beyond the range of decimal.
            set => _strikesUpDown.Value = (decimal)value;
        }

        private double Range
        {
            get => (double)_rangeUpDown.Value;
            set => _rangeUpDown.Value = (decimal)value;
        }

        /// <summary>
        /// While true, the value, mode and check box handlers return without raising; code that
        /// sets it must clear it afterwards.
        /// </summary>
        private bool SuppressEvents { get; set; }

        /// <summary>
        /// A count of strikes is the absolute mode, a range the percent mode; any mode other than absolute is
        /// shown as the range radio button.
        /// </summary>
        private StrikeRangeMode Mode
        {
            // Only the strikes radio button is read, so any mode other than Absolute that is
            // passed to the setter reads back as Percent.
            get => _strikesRadioButton.Checked ? StrikeRangeMode.Absolute : StrikeRangeMode.Percent;
            set
            {
                // Changing the buttons can run OnModeChanged, which refreshes the enabled box even
                // while events are suppressed.
                _strikesRadioButton.Checked = value == StrikeRangeMode.Absolute;
                _rangeRadioButton.Checked = value != StrikeRangeMode.Absolute;
            }
        }

        #endregion

        #region Constructor

        public StrikeRangeControl()
        {
            InitializeComponent();

            // No subscriber can exist yet, so the event inside ResetToDefaults is not raised here;
            // the defaults are 3 strikes, a range of 3 and absolute mode.
            ResetToDefaults();

            UpdateControlStates();
        }

        #endregion

        #region Event Handling

        private void OnStrikesValueChanged(object sender, EventArgs e)
        {
            if (IsSuppressed()) return;

            if (_strikeRangeChanged != null)
                _strikeRangeChanged(this, CreateChangedArgs());
        }

        private void OnRangeValueChanged(object sender, EventArgs e)
        {
            if (IsSuppressed()) return;

            if (_strikeRangeChanged != null)
                _strikeRangeChanged(this, CreateChangedArgs());
        }

        private bool IsSuppressed()
        {
            return SuppressEvents;
        }

        private void ResetToDefaults()
        {
            // Suppression keeps the assignments below from raising through their handlers, so
            // subscribers get only the single event raised explicitly further down.
            SuppressEvents = true;

            _strikesUpDown.Value = 3;
            _rangeUpDown.Value = 3;
            Mode = StrikeRangeMode.Absolute;

            if (_strikeRangeChanged != null)
                _strikeRangeChanged(this, CreateChangedArgs());

            SuppressEvents = false;
        }

        internal StrikeRangeChangedArgs CreateChangedArgs()
        {
            // Example: with 5 strikes, a range of 3 and absolute mode, the bounds are 5 and 5;
            // with the range button checked they are 3 and 3. Both bounds always hold the same
            // value.
            var bound = Mode == StrikeRangeMode.Absolute ? Strikes : Range;
            return new StrikeRangeChangedArgs(bound, bound, Mode, _optionCheckBox.Checked);
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            // This runs before the suppression check, so the enabled box follows the mode even
            // during ResetToDefaults and ApplyRangeState.
            UpdateControlStates();

            if (IsSuppressed()) return;

            if (_strikeRangeChanged != null)
                _strikeRangeChanged(this, CreateChangedArgs());
        }

        private void UpdateControlStates()
        {
            // Exactly one numeric box is enabled: the strikes box in absolute mode, the range box
            // otherwise.
            _strikesUpDown.Enabled = Mode == StrikeRangeMode.Absolute;
            _rangeUpDown.Enabled = Mode != StrikeRangeMode.Absolute;
        }

        private void OnOptionCheckedChanged(object sender, EventArgs e)
        {
            if (IsSuppressed()) return;

            if (_strikeRangeChanged != null)
                _strikeRangeChanged(this, CreateChangedArgs());
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the state
        /// </summary>
        /// <returns></returns>
        public StrikeRangeState GetRangeState()
        {
            // Only the strike count (as From) and the mode are stored; the range value and the check box
            // are not part of the state.
            StrikeRangeState state = new StrikeRangeState();
            state.From = Strikes;

            state.RangeMode = Mode;
            return state;
        }

        /// <summary>
        /// Sets State
        /// </summary>
        /// <param name="state"></param>
        public void ApplyRangeState(StrikeRangeState state, bool recalculate = true)
        {
            // A null state changes nothing and raises nothing.
            if (state == null) return;

            SuppressEvents = true;

            // The stored From always goes into the strike count, whatever the mode; the range box
            // keeps its current value.
            Strikes = state.From;

            Mode = state.RangeMode;

            // Refreshes the enabled box directly rather than relying on the radio buttons' change
            // events.
            UpdateControlStates();

            // When recalculate is false, subscribers are not told about the new state at all.
            if (recalculate)
            {
                if (_strikeRangeChanged != null)
                    _strikeRangeChanged(this, CreateChangedArgs());
            }

            // Cleared only after the explicit event, so handlers triggered by the assignments
            // above stay silent.
            SuppressEvents = false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Dispose Method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title label, added last and docked to the top, is laid out first, and the flow panel
        /// fills the rest. Both radio buttons feed OnModeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _titleLabel = new Label();
            _flowLayoutPanel = new FlowLayoutPanel();
            _strikesRadioButton = new AlroniaRadioButton();
            _strikesUpDown = new NNumericUpDown();
            _rangeRadioButton = new AlroniaRadioButton();
            _rangeUpDown = new NNumericUpDown();
            _rangeLabel = new Label();
            _optionCheckBox = new NCheckBox();
            _hintLabel = new Label();
            _toolTip = new ToolTip(components);
            _flowLayoutPanel.SuspendLayout();
            SuspendLayout();

            _titleLabel.AutoSize = true;
            _titleLabel.Dock = DockStyle.Top;

            _strikesRadioButton.AutoSize = true;
            _strikesRadioButton.CheckedChanged += OnModeChanged;

            _strikesUpDown.ValueChanged += OnStrikesValueChanged;

            _rangeRadioButton.AutoSize = true;
            _rangeRadioButton.CheckedChanged += OnModeChanged;

            _rangeUpDown.ValueChanged += OnRangeValueChanged;

            _rangeLabel.AutoSize = true;

            _optionCheckBox.CheckedChanged += OnOptionCheckedChanged;

            _hintLabel.AutoSize = true;

            _flowLayoutPanel.AutoSize = true;
            _flowLayoutPanel.Dock = DockStyle.Fill;
            _flowLayoutPanel.Controls.Add(_strikesRadioButton);
            _flowLayoutPanel.Controls.Add(_strikesUpDown);
            _flowLayoutPanel.Controls.Add(_rangeRadioButton);
            _flowLayoutPanel.Controls.Add(_rangeUpDown);
            _flowLayoutPanel.Controls.Add(_rangeLabel);
            _flowLayoutPanel.Controls.Add(_optionCheckBox);
            _flowLayoutPanel.Controls.Add(_hintLabel);

            Controls.Add(_flowLayoutPanel);
            Controls.Add(_titleLabel);

            _flowLayoutPanel.ResumeLayout(false);
            _flowLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
