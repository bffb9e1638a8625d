/*
 * Holds a pointer to a native prepare-quotes callback structure, null at construction. get() and
 * op_MemberSelection return the same pointer, and Dispose hands the release to clear().
 */
using System;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr 
{
    internal partial class PrepareQuotesCallbackHandle : IDisposable 
	{
        private unsafe NativePrepareQuotesCallback* mPtr; 

		public unsafe PrepareQuotesCallbackHandle() 
		{ 
			mPtr = null; 
		}

        [SpecialName] 
		public unsafe NativePrepareQuotesCallback* op_MemberSelection() 
		{ 
			return mPtr; 
		}
		
		public unsafe NativePrepareQuotesCallback* get() 
		{ 
			return mPtr; 
		}

		#region IDisposable Members
		
		/// <summary>
		/// Calls clear() regardless of the disposing flag.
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
