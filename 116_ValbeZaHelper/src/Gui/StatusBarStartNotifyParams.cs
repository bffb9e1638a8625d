/*
 * A settable property bag for IStatusBarNotifyParams: caption, description, background color,
 * blink period and an Action callback, with no behavior of its own.
 */
using System;
using System.Drawing;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Gui
{
    public class StatusBarStartNotifyParams : IStatusBarNotifyParams
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public Color BackColor { get; set; }
        public TimeSpan BlinkPeriod { get; set; }
        public Action Callback { get; set; }
    }
}
