/*
 * Wraps a native string pointer and refuses to be built around a null pointer, throwing
 * InvalidOperationException instead.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    public class IString
    {
		unsafe private quotesmgr.IString* mNative;

		internal unsafe IString( quotesmgr.IString* native )
		{
			if( native == null )
			{
				throw new InvalidOperationException( "Passed pointer is null" );
			}
			this.mNative = native;
		}
    }
}
