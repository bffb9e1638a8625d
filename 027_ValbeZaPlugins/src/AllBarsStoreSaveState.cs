/*
 * Serializable snapshot of a bar store: the instrument state, the time frame and the list of bars.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	[Serializable]
	public class AllBarsStoreSaveState
	{
		/// <summary>
		/// XML serialization needs a public parameterless constructor.
		/// </summary>
		public AllBarsStoreSaveState()
		{
		}

		public AllBarsStoreSaveState(IBarStore store)
		{
		}

		public InstrumentState Instrument { get; set; }

		public TimeFrame TimeFrame { get; set; }

		public List<Bar> Bars { get; set; }

		public IBarStore GetStore()
		{
			return null;
		}
	}
}
