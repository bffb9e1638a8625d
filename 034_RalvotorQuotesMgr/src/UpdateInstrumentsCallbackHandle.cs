/*
 * Holds a pointer to a native instrument-update callback structure, null after construction. get()
 * and op_MemberSelection both return it, and Dispose, with either flag, releases it through
 * clear().
 */
using System;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr 
{
    internal partial class UpdateInstrumentsCallbackHandle : IDisposable 
	{
        private unsafe NativeUpdateInstrumentsCallback* mPtr; 

		public unsafe UpdateInstrumentsCallbackHandle() 
		{ 
			mPtr = null; 
		}

        [SpecialName] 
		public unsafe NativeUpdateInstrumentsCallback* op_MemberSelection() 
		{ 
			return mPtr; 
		}
		
		public unsafe NativeUpdateInstrumentsCallback* get() 
		{ 
			return mPtr; 
		}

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
	}
}
