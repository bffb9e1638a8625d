using System;
using System.Globalization;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaDateTimePicker : NDateTimePicker
    {
        private const int WM_PAINT = 15;

        public bool ShowValueIfDisable;

        private ValbeZa.Plugins.TimeFrame _timeFrame;

        /// <summary>
        /// The time frame of the dates picked: an intraday one shows the time of day too, others the date only.
        /// </summary>
        public ValbeZa.Plugins.TimeFrame TimeFrame
        {
            get { return _timeFrame; }
            set
            {
                _timeFrame = value;
                CustomFormat = value == null || value.IsIntraDay ? "dd.MM.yyyy HH:mm:ss" : "dd.MM.yyyy";
            }
        }

        public AlroniaDateTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            // Fixed day-first format, for example 05.03.2024 14:07:09.
            CustomFormat = "dd.MM.yyyy HH:mm:ss";
            TimeFormat = NTimePickerFormat.LongTime;
            ShowDropDownButton = false;
          
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The text is reformatted with the invariant culture so it does not depend on the
            // user's locale settings.
            Text = Value.ToString(CustomFormat, CultureInfo.InvariantCulture);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_PAINT (15) goes to the base too: it paints the picker through OnPaint and validates it. Swallowed,
            // the window stayed invalid and the system posted WM_PAINT again at once, without end.
            base.WndProc(ref m);
        }
    }
}
