/*
 * Pairs an integer series id with an instrument; both fields are set once in the constructor and
 * cannot be reassigned.
 */
using ValbeZa.Plugins;

internal sealed class InstrumentTracker : TrackerBase
{
    /* Fields */
    public readonly int SeriesId;
    public readonly IInstrument Instrument;

    /* Constructor */
    public InstrumentTracker(int seriesId, IInstrument instrument) { SeriesId = seriesId; Instrument = instrument; }
}
