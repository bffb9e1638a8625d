/*
 * Owns a native quotes-catalog update task pointer, null after construction. get() and
 * op_MemberSelection return it, and Dispose calls clear() with either flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr 
{
    internal partial class UpdateQuotesTaskHandle : IDisposable 
	{
        private unsafe quotesmgr.IUpdateQuotesCatalogTask* mPtr; 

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

		public unsafe UpdateQuotesTaskHandle()
		{
			mPtr = null;
		}

		[SpecialName]
		public unsafe quotesmgr.IUpdateQuotesCatalogTask* op_MemberSelection()
		{
			return mPtr;
		}

		public unsafe quotesmgr.IUpdateQuotesCatalogTask* get()
		{
			return mPtr;
		}
	}
}
