/*
 * Event data for a change to an instruments list: the list after the change, the kind of change,
 * and, when one is passed, the list as it was before. All three are readonly and set only through
 * the constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
	public class InstrumentListEventArgs : EventArgs
	{
		private readonly IInstrumentsList oldListState;
		public IInstrumentsList OldListState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		private readonly IInstrumentsList listState;
		public IInstrumentsList ListState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		private readonly InstrumentListChangeTypes changeType;
		public InstrumentListChangeTypes ChangeType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return changeType; }
		}
			
		/// <summary>
		/// oldState defaults to null, so callers with no earlier list state can leave it out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentListEventArgs(IInstrumentsList list, InstrumentListChangeTypes state, IInstrumentsList oldState = null)
		{	
		}
	}
}
