/*
 * Whether a feature works on one instrument, on an instruments list, or on none.
 */
namespace ValbeZa.Plugins
{
    public enum InstrumentSelectionMode
    {
        SingleInstrument,
        InstrumentsList,
        None
    }
}
