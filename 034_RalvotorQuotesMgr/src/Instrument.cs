/*
 * Read-only record of an instrument's properties: name, contract currency, precision, point size,
 * type code, unit and multiplier sizes, and its base timeframes. The plain getters return stored
 * fields unchanged. The two date getters share one dictionary keyed by timeframe name, and both
 * fall back to Constants.ZeroDate for unknown names.
 */
using System;
using System.Collections.Generic;

namespace Ralvotor.QuotesMgr
{
	public class Instrument
	{
		private readonly String mName;
		private readonly String mContractCurrency;
		private readonly Int32 mPrecision;
		private readonly Double mPointSize;
		private readonly Int32 mInstrumentType;
		private readonly Int32 mBaseUnitSize;
		private readonly Int32 mContractMultiplier;
		private readonly BaseTimeframes mBaseTimeframes;
		/// <summary>
		/// Maps a timeframe name to a pair of quote dates; Key is read as the oldest date and Value
		/// as the latest.
		/// </summary>
		private readonly IDictionary<String, KeyValuePair<DateTime, DateTime>> mBaseTimeframeDates;

		#region Public methods.

		public String getName()
		{
			return mName;
		}

		public String getContractCurrency()
		{
			return mContractCurrency;
		}

		public Int32 getPrecision()
		{
			return mPrecision;
		}

		public Double getPointSize()
		{
			return mPointSize;
		}

		public Int32 getInstrumentType()
		{
			return mInstrumentType;
		}

		public Int32 getBaseUnitSize()
		{
			return mBaseUnitSize;
		}

		public Int32 getContractMultiplier()
		{
			return mContractMultiplier;
		}

		/// <summary>
		/// Looks up the timeframe and returns the Key half of its pair. A name with no entry yields
		/// Constants.ZeroDate rather than an exception, so callers must compare against that value.
		/// A null name is rejected before the lookup.
		/// </summary>
		public DateTime getOldestQuoteDate( String baseTimeframe )
		{
			if( baseTimeframe == null )
			{
				throw new ArgumentNullException( "BaseTimeframes is null" );
			}

			KeyValuePair<DateTime, DateTime> dates = new KeyValuePair<DateTime, DateTime>();
			if (mBaseTimeframeDates.TryGetValue(baseTimeframe, out dates))
			{
				return dates.Key;
			}
			return Constants.ZeroDate;
		}

		/// <summary>
		/// Same lookup as getOldestQuoteDate but returns the Value half, the latest date; unknown
		/// names also give ZeroDate.
		/// </summary>
		public DateTime getLatestQuoteDate( String baseTimeframe )
		{
			if( baseTimeframe == null )
			{
				throw new ArgumentNullException( "BaseTimeframes is null" );
			}

			KeyValuePair<DateTime, DateTime> dates = new KeyValuePair<DateTime, DateTime>();
			if (mBaseTimeframeDates.TryGetValue(baseTimeframe, out dates))
			{
				return dates.Value;
			}
			return Constants.ZeroDate;
		}

		public BaseTimeframes getBaseTimeframes()
		{
			return mBaseTimeframes;
		}

		#endregion
	}
}
