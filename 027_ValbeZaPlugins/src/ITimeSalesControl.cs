/*
 * A time-and-sales control bound to an instrument, with a ShowExchange flag, a preferred width and
 * its change event, and a settings dialog.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITimeSalesControl : IControl, ITemplatable
    {
        IInstrument Instrument { get; set; }
        bool ShowExchange { get; set; }
        int PreferredWidth { get; }

        event EventHandler PreferredWidthChanged;

        void ShowSettingsDialog();
    }
}
