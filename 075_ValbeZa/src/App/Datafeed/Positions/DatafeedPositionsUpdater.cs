/*
 * Bundles an account, the instruments it concerns and a callback into one object; all three are
 * set once in the constructor and only read back through the accessor methods.
 */
using ValbeZa.Plugins;
using System.Collections.Generic;

namespace App.Datafeed.Positions
{
	internal class DatafeedPositionsUpdater
	{
		readonly IAccount account;

		readonly IEnumerable<IInstrument> instruments;

		readonly DatafeedPositionsUpdaterCallback callback;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DatafeedPositionsUpdater(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback)
		{
			this.account = account;
			// The sequence is stored as passed and not enumerated here, so a lazy query runs again
			// each time a caller walks Instruments().
			this.instruments = instruments;
			this.callback = callback;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public IAccount Account()
		{
			return account;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public IEnumerable<IInstrument> Instruments()
		{
			return instruments;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public DatafeedPositionsUpdaterCallback UpdaterCallback()
		{
			return callback;
		}
	}    
}
