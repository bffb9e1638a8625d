/*
 * Holds a pointer to a native bar-quote callback structure, null until set. get() and
 * op_MemberSelection expose the pointer, and clear() releases it when the handle is disposed.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr 
{
    internal partial class ReceiveBarQuotesCallbackHandle : IDisposable 
	{
        private unsafe NativeReceiveBarQuotesCallback* mPtr; 

		public unsafe ReceiveBarQuotesCallbackHandle() 
		{ 
			mPtr = null; 
		}

		[SpecialName] 
		public unsafe NativeReceiveBarQuotesCallback* op_MemberSelection() 
		{ 
			return mPtr; 
		} 
		
		public unsafe NativeReceiveBarQuotesCallback* get() 
		{ 
			return mPtr; 
		}

		#region IDisposable Members
		
		/// <summary>
		/// Calls clear() whatever the disposing flag is.
		/// </summary>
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
