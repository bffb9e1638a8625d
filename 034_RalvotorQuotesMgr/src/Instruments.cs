/*
 * Indexed list of Instrument objects with bounds-checked access by position and a linear lookup by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr
{
	public class Instruments
	{
		private readonly List<Instrument> mItems;

		#region Public methods

		public virtual int size()
		{
			return mItems.Count;
		}

		public virtual Instrument get( int index )
		{
			if( index >= 0 && index < mItems.Count )
			{
				return mItems[index];
			}
			return null;
		}

		/// <summary>
		/// Scans in list order using ordinal string equality, so the first instrument whose name
		/// matches exactly, case included, wins. Returns null when none match and throws on a null
		/// name.
		/// </summary>
		public virtual Instrument find( String name )
		{
			if( name == null )
            {
				throw new ArgumentNullException("Name is null");
            }

			foreach (Instrument item in mItems)
			{
				if( item.getName() == name )
				{
					return item;
				}
			}

			return null;
		}

		#endregion
	}
}
