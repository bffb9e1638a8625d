
/*
 * Pairs an instrument with its saved copy and a record of the properties that changed.
 */
namespace ValbeZa.Plugins
{
    /// <summary>
    /// As a Tuple subclass, Item1 is the instrument, Item2 the saved instrument and Item3 the
    /// changed properties, and it keeps Tuple's value equality.
    /// </summary>
    public class InstrumentWithSaveProperties : System.Tuple<IInstrument, IInstrument, ChangedInstrumentProperties>
    {
        public InstrumentWithSaveProperties(IInstrument instrument, IInstrument savedInstrument, ChangedInstrumentProperties changedProperties)
            : base(instrument, savedInstrument, changedProperties)
        {
        }
    }
}
