/*
 * Bundles two instruments and a set of changed instrument properties into one read-only tuple,
 * read as Item1, Item2 and Item3.
 */
namespace ValbeZa.Plugins
{
	using System;
	using System.Diagnostics.CodeAnalysis;
    
    public class InstrumentWithSaveProperties : Tuple<IInstrument, IInstrument, ChangedInstrumentProperties>
    {
        public InstrumentWithSaveProperties(IInstrument item1, IInstrument item2, ChangedInstrumentProperties item3) 
            : base(item1, item2, item3)
        {
        }
    }
}
