/*
 * Pairs an instrument with an index and an active flag, all readonly after construction.
 */
using System;
using ValbeZa.Plugins;

namespace InstrumentSlots
{
	internal class InstrumentSlot
	{
		public readonly ValbeZa.Plugins.IInstrument Instrument;
		public readonly int Index;
		public readonly bool IsActive;

		public InstrumentSlot(ValbeZa.Plugins.IInstrument instrument, int index, bool isActive)
		{
		}
	}
}
