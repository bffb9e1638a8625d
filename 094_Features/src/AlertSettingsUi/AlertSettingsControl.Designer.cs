using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;

namespace AlertSettingsUi
{
    internal sealed partial class AlertSettingsControl
    {
        /// <summary>
        /// Shows an alert's notification choices; their handlers then set the matching properties.
        /// </summary>
        internal void SetNotifications(bool showMessageBox, bool mobileNotification, bool sound)
        {
            checkBoxShowMessageBox.Checked = Is2ShowMessageBox = showMessageBox;
            checkBoxMobileNotification.Checked = IsMobileNotification = mobileNotification;
            checkBoxSound.Checked = IsSoundEnabled = sound;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBoxEnabled = new NCheckBox { Text = "Enabled", Checked = true, Location = new Point(10, 10), AutoSize = true };
            this.textBoxCaption = new NTextBox { Location = new Point(110, 8), Width = 250 };
            this.dateTimePickerAlertTime = new AlroniaDateTimePicker { Location = new Point(10, 40), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" };
            this.buttonNow = new NButton { Text = "Now", Location = new Point(220, 39), Width = 60 };
            this.textBoxMessage = new NTextBox { Location = new Point(80, 72), Width = 280 };
            this.comboBoxIterationType = new AlroniaComboBox { Location = new Point(80, 104), Width = 100, DropDownStyle = ComboBoxStyle.DropDownList };
            this.numericUpDownRepeatCount = new NNumericUpDown { Location = new Point(190, 104), Width = 70 };
            this.labelDelay = new Label { Text = "Delay", Location = new Point(270, 107), AutoSize = true };
            this.textBoxDelay = new NTextBox { Location = new Point(310, 104), Width = 50 };
            this.textBoxParameter = new NTextBox { Location = new Point(80, 136), Width = 280 };
            this.groupBoxNotification = new NGroupBox { Text = "Notification", Location = new Point(10, 166), Size = new Size(350, 130) };
            this.checkBoxPopup = new NCheckBox { Text = "Popup", Location = new Point(10, 20), AutoSize = true };
            this.checkBoxShowMessageBox = new NCheckBox { Text = "Message box", Location = new Point(120, 20), AutoSize = true };
            this.checkBoxMobileNotification = new NCheckBox { Text = "Mobile notification", Location = new Point(10, 45), AutoSize = true };
            this.checkBoxSound = new NCheckBox { Text = "Sound", Location = new Point(10, 70), AutoSize = true };
            this.panelSound = new Panel { Location = new Point(10, 92), Size = new Size(330, 30) };
            this.labelSoundPath = new Label { Text = "File", Location = new Point(0, 6), AutoSize = true };
            this.textBoxSoundPath = new NTextBox { Location = new Point(35, 3), Width = 190 };
            this.buttonSelectSound = new NButton { Text = "...", Location = new Point(230, 2), Width = 30 };
            this.buttonPlaySound = new NButton { Text = "Play", Location = new Point(265, 2), Width = 60 };
            this.buttonOk = new NButton { Text = "OK", Location = new Point(200, 305), Width = 75, DialogResult = DialogResult.OK };
            this.buttonCancel = new NButton { Text = "Cancel", Location = new Point(285, 305), Width = 75, DialogResult = DialogResult.Cancel };
            this.SuspendLayout();
            foreach (var label in new[] { Tuple.Create("Message", 75), Tuple.Create("Repeat", 107), Tuple.Create("Parameter", 139) })
                this.Controls.Add(new Label { Text = label.Item1, Location = new Point(10, label.Item2), AutoSize = true });

            this.numericUpDownRepeatCount.Leave += new EventHandler(this.OnRepeatCountLeave);
            this.checkBoxShowMessageBox.CheckedChanged += new EventHandler(this.OnShowMessageBoxCheckedChanged);
            this.checkBoxMobileNotification.CheckedChanged += new EventHandler(this.OnMobileNotificationCheckedChanged);
            this.checkBoxSound.CheckedChanged += new EventHandler(this.OnSoundCheckedChanged);
            this.checkBoxSound.CheckedChanged += (s, e) => this.panelSound.Enabled = this.checkBoxSound.Checked;
            this.buttonNow.Click += (s, e) => SetAlertTime(DateTime.Now);
            this.buttonSelectSound.Click += (s, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = "Sounds (*.wav)|*.wav|All files (*.*)|*.*" })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        SetSoundPath(dialog.FileName);
            };
            this.buttonPlaySound.Click += (s, e) =>
            {
                if (System.IO.File.Exists(GetSoundPath()))
                    using (var player = new SoundPlayer(GetSoundPath()))
                        player.Play();
            };
            this.panelSound.Enabled = false;
            this.panelSound.Controls.AddRange(new Control[] { this.labelSoundPath, this.textBoxSoundPath, this.buttonSelectSound, this.buttonPlaySound });
            this.groupBoxNotification.Controls.AddRange(new Control[] { this.checkBoxPopup, this.checkBoxShowMessageBox, this.checkBoxMobileNotification, this.checkBoxSound, this.panelSound });
            this.Controls.AddRange(new Control[]
            {
                this.checkBoxEnabled, this.textBoxCaption, this.dateTimePickerAlertTime, this.buttonNow, this.textBoxMessage,
                this.comboBoxIterationType, this.numericUpDownRepeatCount, this.labelDelay, this.textBoxDelay, this.textBoxParameter,
                this.groupBoxNotification, this.buttonOk, this.buttonCancel
            });
            this.Name = "AlertSettingsControl";
            this.Size = new Size(370, 340);
            this.ResumeLayout(false);
        }
    }
}
