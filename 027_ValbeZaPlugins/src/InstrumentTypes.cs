/*
 * Bit-flag set of instrument kinds; Unknown is int.MaxValue, so it has every lower bit set and
 * contains every other flag.
 */
using System;

namespace ValbeZa.Plugins
{
	[Flags]
	public enum InstrumentTypes
	{
		None = 0,

		Future = 1,

		Stock = 2,
		Index = 4,

		Currency = 8,

		Option = 16,
        CFD = 32,

		Commodity = 64,
        
		Unknown = int.MaxValue
	}
}
