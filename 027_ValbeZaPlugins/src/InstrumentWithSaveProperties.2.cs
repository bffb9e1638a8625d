/*
 * Bundles an instrument's updated state, its previous state and its changed properties into one
 * tuple, held in Item1, Item2 and Item3 in that order.
 */
using System;

namespace ValbeZa.Plugins
{
    public class InstrumentWithSaveProperties : Tuple<IInstrument, IInstrument, ChangedInstrumentProperties>
    {
        public InstrumentWithSaveProperties(IInstrument updatedInstrument, IInstrument oldInstrument, ChangedInstrumentProperties changedProperties) 
            : base(updatedInstrument, oldInstrument, changedProperties)
        {
        }
    }
}
