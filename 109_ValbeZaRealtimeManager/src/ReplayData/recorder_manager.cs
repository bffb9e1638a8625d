using System;
using System.Windows.Forms;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// The recorder settings dialog of the record manager: where the replaying item's replay starts
    /// and how fast it plays.
    /// </summary>
    internal sealed class recorder_manager : Form
    {
        private readonly DateTimePicker replayStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "g", Left = 110, Top = 12, Width = 170 };
        private readonly NumericUpDown speed = new NumericUpDown { Minimum = 1, Maximum = 1000, Left = 110, Top = 40, Width = 80 };
        private ReplayDataItem item;

        public recorder_manager()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 110);
            var ok = new Button { Text = Common.GetLangText(320), DialogResult = DialogResult.OK, Left = 130, Top = 75 };
            var cancel = new Button { Text = Common.GetLangText(29), DialogResult = DialogResult.Cancel, Left = 210, Top = 75, Width = 75 };
            Controls.AddRange(new Control[] { new Label { Text = "Replay start", Left = 10, Top = 15, Width = 95 }, replayStart, new Label { Text = "Speed", Left = 10, Top = 43, Width = 95 }, speed, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosed += OnClosed;
        }

        public Guid settingsId { get; set; }

        public string settingsName { get; set; }

        /// <summary>
        /// Loads the replaying item's settings into the dialog.
        /// </summary>
        public void OpenOMTDialog()
        {
            item = ReplayDataDatafeedManager.Instance.ReplayDataManager.ReplayingItem as ReplayDataItem;
            Text = settingsName;
            if (item == null)
                return;
            replayStart.MinDate = item.TimeFrom > DateTimePicker.MinimumDateTime ? item.TimeFrom : DateTimePicker.MinimumDateTime;
            replayStart.MaxDate = item.TimeTo > replayStart.MinDate ? item.TimeTo : replayStart.MinDate;
            replayStart.Value = item.ReplayStart < replayStart.MinDate || item.ReplayStart > replayStart.MaxDate ? replayStart.MinDate : item.ReplayStart;
            speed.Value = Math.Max(speed.Minimum, Math.Min(speed.Maximum, item.ReplaySpeed));
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            if (item == null || DialogResult != DialogResult.OK)
                return;
            item.ReplayStart = replayStart.Value;
            ReplayDataDatafeedManager.Instance.ReplayDataManager.ChangeReplaySpeed(item, (int)speed.Value);
        }
    }
}
