#region Using declarations


#endregion // using

#region namespaces

using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    /// <summary>   Instrument changed event arguments. </summary>
    public sealed class InstrumentChangedEventArgs : InstrumentEventArgs
    {
        /// <summary>   Das ursprüngliche Instrument (für Backup-Zwecke). </summary>
        public readonly IInstrument OldInstrument;
   
        /// <summary>   The changed properties. </summary>
        public readonly ChangedInstrumentProperties ChangedProperties;

        public InstrumentChangedEventArgs(IInstrument instrument, IInstrument oldInstrument = null, ChangedInstrumentProperties changedProperties = default(ChangedInstrumentProperties))
            : base(instrument)
        {
            OldInstrument = oldInstrument;
            ChangedProperties = changedProperties;
        }
    }
}
#endregion // namespaces
