/*
 * Combo box of time frames taken from ICore. Init fills the items once, filtered by periodicity,
 * and turns on the TimeFrameChanged event, which stays silent before Init. The TimeFrame property
 * matches the current text against the items and parses the matching text; text edits and
 * selection changes both raise the event.
 */
using System;
using System.Linq;
using System.ComponentModel;
using ValbeZa.Helper;
using ValbeZa.Helper.Extensions;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class TimeFrameSelector : AlroniaComboBox
    {
        /// <summary>
        /// Read only while Init fills the items, so it must be set before Init.
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowNtb { get; set; }

        private bool _init;

        public event EventHandler<TimeFrameEventArgs> TimeFrameChanged;

        ICore _core = null;

        public ITimeFrame TimeFrame
        {
            get
            {
                var t = Items.FirstOrDefault(x => x.Text == Text);
                // Typed text that matches no item yields null, and the event then carries a null
                // time frame.
                if (t == null)
                    return null;
                return Cbi.TimeFrame.ParseFromSerializeableString(t.Text);
            }
            set 
            {
                // Text is set even when no item matches; only a matching item is also selected.
                Text = value.ToSerializableString();
                var nlbItem = Items.FirstOrDefault(x => x.Text == value.ToSerializableString());
                if (nlbItem != null)
                    SelectedItem = nlbItem;
            }
        }

        public void Init(ICore core)
        {
            _core = core;
            _init = true;
            
            // Items are added only to an empty list, so calling Init again adds no duplicates.
            if (Items.Count == 0)
            {
                // && binds tighter than ||: NoTimeBased frames are kept only with AllowNtb, and
                // minute frames only from 5 upward, so 1 minute is dropped, 5 minutes kept, any
                // hourly frame kept.
                Items.AddRange(core.TimeFrames.Where(x => (AllowNtb || x.PeriodicityConverted != TimeFramePeriodicity.NoTimeBased) && (x.PeriodicityConverted == TimeFramePeriodicity.Minute &&  x.Value >= 5 || x.PeriodicityConverted != TimeFramePeriodicity.Minute)).Select(x => (object) x.ToSerializableString()).ToArray());
            }
        }

        protected override void OnSelectedIndexChanged()
        {
            base.OnSelectedIndexChanged();

            if (_init)
            {
                var handler = TimeFrameChanged;
                if (handler != null)
                    handler(this, new TimeFrameEventArgs(TimeFrame));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Routes text changes through the same path so typing also raises TimeFrameChanged
            // once Init has run.
            OnSelectedIndexChanged();
        }
    }

    public class TimeFrameEventArgs : EventArgs
    {
        private readonly ITimeFrame _timeFrame;

        public ITimeFrame TimeFrame
        {
            get { return _timeFrame; }
        }

        public TimeFrameEventArgs(ITimeFrame timeFrame)
        {
            _timeFrame = timeFrame;
        }
    }
}
