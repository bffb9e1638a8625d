/*
 * Clock source with machine and non-machine UTC and local times, per-instrument overloads, today's
 * date and a NewDay event.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface ITime
	{
		DateTime MachineUtcNow();
		DateTime UtcNow();
		DateTime UtcNow(IInstrument instrument);

		DateTime MachineNow();
		DateTime Now();
		DateTime Now(IInstrument instrument);

		DateTime MachineToday();
		
		event EventHandler NewDay;
	}
}
