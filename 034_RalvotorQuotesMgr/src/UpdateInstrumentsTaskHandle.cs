/*
 * Owns a native instrument-update task pointer, null after construction. get() returns it, and
 * Dispose calls clear() regardless of the disposing flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr 
{ 
	unsafe partial class UpdateInstrumentsTaskHandle : IDisposable 
	{ 
		private quotesmgr.IUpdateInstrumentsTask* mPtr; 
		
		#region IDisposable Members 

		protected virtual void Dispose( bool disposing ) 
		{
			clear();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion 

		public UpdateInstrumentsTaskHandle()
		{
			mPtr = null;
		} 

		public quotesmgr.IUpdateInstrumentsTask* get()
		{
			return mPtr;
		}
	}
}
