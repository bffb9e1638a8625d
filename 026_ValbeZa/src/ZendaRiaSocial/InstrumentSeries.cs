using ValbeZa.Plugins;

namespace ZendaRiaSocial
{
    /// <summary>
    /// The series a post about an instrument refers to.
    /// </summary>
    internal static class InstrumentSeries
    {
        extension(IInstrument instrument)
        {
            /// <summary>
            /// The instrument's continuous series without back-adjustment: its master instrument (a futures
            /// contract's continuous contract), or the instrument itself when it has none.
            /// </summary>
            public int ContinuousUnadjustedSeriesId => instrument.MasterInstrumentId != 0 ? instrument.MasterInstrumentId : instrument.Id;
        }
    }
}
