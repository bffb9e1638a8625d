using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Picks a time frame among the chart time frames of the preferences; with AllowNoTimeFrame the choice may be none.
    /// </summary>
    public class CtrTimeFrame : AlroniaBaseUserControl
    {
        private const string NoTimeFrame = "(none)";
        private readonly ComboBox _cmbTimeFrame = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly Button _btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button _btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private bool _allowNoTimeFrame = true;

        /// <summary>
        /// Raised when OK or Cancel is pressed, with that button's result.
        /// </summary>
        public event EventHandler<EventArgs<DialogResult>> ControlFinished;

        /// <summary>
        /// A picker over the running core's time frames, none chosen yet.
        /// </summary>
        public CtrTimeFrame()
            : this(Core.Instance, null)
        {
        }

        public CtrTimeFrame(ICore core, ITimeFrame timeFrame)
        {
            Size = new System.Drawing.Size(260, 80);
            _btnOk.Location = new System.Drawing.Point(Width - 170, Height - 30);
            _btnCancel.Location = new System.Drawing.Point(Width - 85, Height - 30);
            _btnOk.Click += (s, e) => { if (WindowControlHost != null) WindowControlHost.DialogResult = true; };
            _btnCancel.Click += (s, e) => { if (WindowControlHost != null) WindowControlHost.DialogResult = false; };
            _btnOk.Click += (s, e) => ControlFinished?.Invoke(this, new EventArgs<DialogResult>(DialogResult.OK));
            _btnCancel.Click += (s, e) => ControlFinished?.Invoke(this, new EventArgs<DialogResult>(DialogResult.Cancel));
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            Controls.Add(_cmbTimeFrame);

            var timeFrames = (core?.PreferenceManager?.ChartTimeFrames ?? Enumerable.Empty<TimeFrame>()).ToList();
            if (timeFrame is TimeFrame current && !current.IsEmpty && !timeFrames.Contains(current))
                timeFrames.Insert(0, current);
            _cmbTimeFrame.Items.Add(NoTimeFrame);
            foreach (var item in timeFrames)
                _cmbTimeFrame.Items.Add(item);
            _cmbTimeFrame.SelectedItem = timeFrame != null && _cmbTimeFrame.Items.Contains(timeFrame) ? (object)timeFrame : NoTimeFrame;
        }

        /// <summary>
        /// Whether none is among the choices.
        /// </summary>
        public bool AllowNoTimeFrame
        {
            get { return _allowNoTimeFrame; }
            set
            {
                _allowNoTimeFrame = value;
                if (!value && _cmbTimeFrame.Items.Contains(NoTimeFrame))
                {
                    _cmbTimeFrame.Items.Remove(NoTimeFrame);
                    if (_cmbTimeFrame.SelectedIndex < 0 && _cmbTimeFrame.Items.Count > 0)
                        _cmbTimeFrame.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The chosen time frame; null for none.
        /// </summary>
        public ITimeFrame TimeFrame
        {
            get { return _cmbTimeFrame.SelectedItem as ITimeFrame; }
        }

        /// <summary>
        /// Shows the given time frame as the choice, adding it when the list lacks it; null chooses none.
        /// </summary>
        public void SetTimeFrame(ITimeFrame timeFrame)
        {
            if (timeFrame != null && !_cmbTimeFrame.Items.Contains(timeFrame))
                _cmbTimeFrame.Items.Insert(_cmbTimeFrame.Items.Contains(NoTimeFrame) ? 1 : 0, timeFrame);
            _cmbTimeFrame.SelectedItem = timeFrame ?? (_cmbTimeFrame.Items.Contains(NoTimeFrame) ? (object)NoTimeFrame : null);
        }

        protected override void OnControlHostChanged(IControlHost prevControlHost, IControlHost newControlHost)
        {
            if (WindowControlHost == null)
                return;
            WindowControlHost.AcceptButton = _btnOk;
            WindowControlHost.CancelButton = _btnCancel;
        }
    }
}
