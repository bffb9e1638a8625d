/*
 * Read-only indexed list of timeframe name strings; get returns null instead of throwing when the
 * index is negative or past the end.
 */
using System;
using System.Collections.Generic;

namespace Ralvotor.QuotesMgr
{
	public class BaseTimeframes
	{
		private readonly List<string> mItems;

		public virtual int size()
		{
			return mItems.Count;
		}

		public virtual String get( int index )
		{
			if( index >= 0 && index < mItems.Count )
			{
				return mItems[index];
			}
			else
			{
				return null;
			}
		}
	}
}
