/*
 * Converts between OLE Automation dates and DateTime, mapping 0.0 to and from Constants.ZeroDate
 * rather than to the OLE Automation base date.
 */
using System;

namespace Ralvotor.QuotesMgr
{
	class TimeConverter
	{
		internal static DateTime doubleToDateTime( double date )
		{
			if( 0 == date )
			{
				return Constants.ZeroDate;
			}
			return DateTime.FromOADate( date );
		}

		internal static double dateTimeToDouble( DateTime date )
		{
			if( DateTime.Equals( Constants.ZeroDate, date ) )
			{
				return 0;
			}
			return date.ToOADate();
		}
	}
}
