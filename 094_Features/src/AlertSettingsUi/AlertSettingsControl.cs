/*
 * A settings control for one time alert. Callers fill it through its Set methods and read it back
 * through the Get methods, and each pair reads or writes a child control directly. The three bool
 * properties are auto-properties that the check-box handlers update, so they follow the boxes only
 * once a change event has fired or a caller sets them. The constructor fills the iteration list
 * with every IterationType value, limits the repeat count to 1–1440, checks the popup box and puts
 * "0" in the delay box. Chart options are only stored and handed back; no child control shows
 * them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using IterationType = TimeAlertsWorkspace.IterationType;

namespace AlertSettingsUi
{
    internal sealed partial class AlertSettingsControl : AlroniaBaseUserControl
    {
        #region FIELDS

        private readonly ICore core;
        private bool isAdvanced;
        /// <summary>
        /// Set only by SetChartOptions and returned unchanged by GetChartOptions; null until a
        /// caller sets it.
        /// </summary>
        private ITimeAlertChartOptions chartOptions;

        #endregion FIELDS

        #region COMPONENTS

        private IContainer components;
        private AlroniaDateTimePicker dateTimePickerAlertTime;
        private NTextBox textBoxParameter;
        private NNumericUpDown numericUpDownRepeatCount;
        private NTextBox textBoxMessage;
        private NButton buttonSelectSound;
        private NButton buttonEditParameter;
        private NButton buttonPlaySound;
        private AlroniaComboBox comboBoxIterationType;
        private NButton buttonNow;
        private NCheckBox checkBoxPopup;
        private NTextBox textBoxDelay;
        private Label labelDelay;
        private NCheckBox checkBoxMobileNotification;
        private NCheckBox checkBoxShowMessageBox;
        private NTextBox textBoxSoundPath;
        private Label labelSoundPath;
        private NCheckBox checkBoxSound;
        private NGroupBox groupBoxNotification;
        private Panel panelSound;
        private NCheckBox checkBoxEnabled;
        private Panel panelOptions;
        private AlroniaColorButton colorButtonChart;
        private NTextBox textBoxCaption;
        private NButton buttonOk;
        private NButton buttonCancel;
        private NButton buttonHelp;

        #endregion COMPONENTS

        #region PROPERTIES

        /// <summary>
        /// Gets or sets if a message box should be raised upon alert.
        /// </summary>
        public bool Is2ShowMessageBox { get; set; }

        /// <summary>
        /// Gets or sets if the alert is a mobile notification
        /// </summary>
        public bool IsMobileNotification { get; set; }

        /// <summary>
        /// Gets or sets if the sound should be played or not.
        /// </summary>
        public bool IsSoundEnabled { get; set; }

        /// <summary>
        /// Gets or sets the parameter for this definition. Should be a pipe-separated string value.
        /// </summary>
        public string Parameter
        {
            // Passes the text box contents through as they are, without splitting or checking the
            // pipe-separated format.
            get { return textBoxParameter.Text; }
            set { textBoxParameter.Text = value; }
        }

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertSettingsControl"/> class.
        /// </summary>
        public AlertSettingsControl(ICore core, bool isAdvanced)
        {
            InitializeComponent();
            this.core = core;
            this.isAdvanced = isAdvanced;

            // Binding the raw enum values makes SelectedItem a boxed IterationType, which is what
            // GetIterationType tests for and what SetIterationType assigns.
            this.comboBoxIterationType.DataSource = Enum.GetValues(typeof(IterationType));

            // minimum is 1, 0 would mean constant firing - we want to prevent endless messageboxes
            this.numericUpDownRepeatCount.Minimum = 1;

            // maximum is a day
            this.numericUpDownRepeatCount.Maximum = new Decimal(1440);

            // The popup box starts checked, and OnVisibleChanged depends on that state when the
            // control is shown.
            this.checkBoxPopup.Checked = true;

            // The delay box holds only text, and nothing in this control parses it as a number.
            this.textBoxDelay.Text = "0";
        }

        public bool IsEnabled()
        {
            return checkBoxEnabled.Checked;
        }

        public void SetEnabled(bool a)
        {
            checkBoxEnabled.Checked = a;
        }

        public DateTime GetAlertTime()
        {
            return dateTimePickerAlertTime.Value;
        }

        public void SetAlertTime(DateTime a)
        {
            dateTimePickerAlertTime.Value = a;
        }

        public string GetMessage()
        {
            return textBoxMessage.Text;
        }

        public void SetMessage(string a)
        {
            textBoxMessage.Text = a;
        }

        public int GetRepeatCount()
        {
            return (int)numericUpDownRepeatCount.Value;
        }

        public void SetRepeatCount(int a)
        {
            // Clamps the value to the 1–1440 range, because NumericUpDown.Value throws outside
            // Minimum..Maximum. For example, 0 becomes 1 and 5000 becomes 1440.
            numericUpDownRepeatCount.Value = Math.Max(numericUpDownRepeatCount.Minimum, Math.Min(numericUpDownRepeatCount.Maximum, a));
        }

        public IterationType GetIterationType()
        {
            // Returns IterationType.None when nothing is selected or when the selection is not an
            // IterationType value.
            return comboBoxIterationType.SelectedItem is IterationType
                ? (IterationType)comboBoxIterationType.SelectedItem
                : IterationType.None;
        }

        public void SetIterationType(IterationType a)
        {
            comboBoxIterationType.SelectedItem = a;
        }

        public string GetSoundPath()
        {
            return textBoxSoundPath.Text;
        }

        public void SetSoundPath(string a)
        {
            textBoxSoundPath.Text = a;
        }

        public bool IsPopupEnabled()
        {
            return checkBoxPopup.Checked;
        }

        public void SetPopupEnabled(bool a)
        {
            checkBoxPopup.Checked = a;
        }

        public string GetCaption()
        {
            // An empty caption falls back to "Time Alert", so callers get that text rather than an
            // empty string.
            return textBoxCaption.Text.Length > 0 ? textBoxCaption.Text : "Time Alert";
        }

        public void SetCaption(string a)
        {
            textBoxCaption.Text = a;
        }

        public ITimeAlertChartOptions GetChartOptions()
        {
            return chartOptions;
        }

        public void SetChartOptions(ITimeAlertChartOptions a)
        {
            chartOptions = a;
        }

        /// <summary>
        /// Refreshes the popup option when the control becomes visible.
        /// </summary>
        /// <param name="a">The event data.</param>
        protected override void OnVisibleChanged(EventArgs a)
        {
            base.OnVisibleChanged(a);

            // The toggle below runs only when the control has just become visible and the popup
            // box is already checked.
            if (!Visible || !checkBoxPopup.Checked)
                return;

            // Unchecking and then rechecking replays the checked-state change for anything
            // listening to the popup box. The box ends up checked, as it was before.
            checkBoxPopup.Checked = false;
            checkBoxPopup.Checked = true;
        }

        private void OnRepeatCountLeave(object sender, EventArgs e)
        {
            // If the user leaves the field blank, the text "0" is written back so the box does not
            // stay empty.
            if (this.numericUpDownRepeatCount.Text == string.Empty)
                this.numericUpDownRepeatCount.Text = "0";
        }

        private void OnShowMessageBoxCheckedChanged(object sender, EventArgs e)
        {
            // Copies the box state into the property, which callers read instead of the check box.
            Is2ShowMessageBox = checkBoxShowMessageBox.Checked;
        }

        private void OnMobileNotificationCheckedChanged(object sender, EventArgs e)
        {
            IsMobileNotification = checkBoxMobileNotification.Checked;
        }

        private void OnSoundCheckedChanged(object sender, EventArgs e)
        {
            IsSoundEnabled = checkBoxSound.Checked;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="a"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool a)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer, and base disposal always runs afterwards.
            if (a && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(a);
        }

        #endregion METHODS
    }
}
