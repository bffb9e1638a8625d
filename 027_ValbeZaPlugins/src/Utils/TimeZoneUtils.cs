/*
 * Static helpers that work out daylight saving ranges for a time zone and local trading hours for
 * an instrument. They keep results in three static dictionaries, each with an integer outer key.
 * All three are built once in the static constructor. ClearCaches has a parameterless overload and
 * an overload that takes an instrument and a time zone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Utils
{
public static class TimeZoneUtils
{

#region Local Time Conversion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AdjustForRule(ref DateTime dt, TimeZoneInfo.AdjustmentRule rule)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IDateTimeRange GetDstRange(TimeZoneInfo timeZone, DateTime dt)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	private static IDateTimeRange GetDstRangeForYear(TimeZoneInfo.AdjustmentRule rule, int year)
	{
		return null;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsBetween(DateTime value, DateTime start, DateTime end)
	{
		return true;
	}
    
    [MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsStartTransitionValid(TimeZoneInfo.AdjustmentRule rule)
	{
		return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsEndTransitionValid(TimeZoneInfo.AdjustmentRule rule)
	{
		return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
	private static TimeZoneInfo.AdjustmentRule GetAdjustmentRule(TimeZoneInfo timeZone, DateTime dt)
	{
		return null;
	}
	
	/// <summary>
	/// Two-level cache: the integer key first, then one daylight saving range for each TimeZoneInfo
	/// under that key.
	/// </summary>
	private static readonly Dictionary<int, Dictionary<TimeZoneInfo, IDateTimeRange>> dstRangeCache;
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IDateTimeRange GetCachedRange(int key)
    {
        return null;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IDateTimeRange GetOrAddDstRange(int year, TimeZoneInfo timeZone, DateTime dt)
    {
        return null;
    }

#endregion

#region MarketTiming Stuff

	

	/// <summary>
	/// Four levels: integer key, then instrument, then market time type, then a list of pairs, each
	/// joining a date range to a time period.
	/// </summary>
	private static readonly Dictionary<int, Dictionary<IInstrument, Dictionary<MarketTimeType, List<(IDateTimeRange, ITimePeriod)>>>> tradingHoursCache;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ITimePeriod GetLocalTradingHours(IInstrument instrument, MarketTimeType type, DateTime localDt, DateTime exchDt)
    {
        return null;
    }

    /// <summary>
    /// Holds a DateTime so that Matches can test a (range, period) pair from tradingHoursCache
    /// against it.
    /// </summary>
    private sealed class TradingHoursMatcher
    {
        public DateTime DateTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingHoursMatcher()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Matches((IDateTimeRange, ITimePeriod) entry)
        {
            return true;
        }
    }
    
    /// <summary>
    /// A flat map from an integer key to a range; it is the third cache the static constructor
    /// creates.
    /// </summary>
    private static readonly Dictionary<int, IDateTimeRange> rangeCache;

#endregion
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearCaches(IInstrument instrument, TimeZoneInfo timeZone)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearCaches()
    {
    }

    /// <summary>
    /// Runs once before the class is first used, so every cache field is non-null for all other
    /// members.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static TimeZoneUtils()
    {
        dstRangeCache = new Dictionary<int, Dictionary<TimeZoneInfo, IDateTimeRange>>();
        tradingHoursCache = new Dictionary<int, Dictionary<IInstrument, Dictionary<MarketTimeType, List<(IDateTimeRange, ITimePeriod)>>>>();
        rangeCache = new Dictionary<int, IDateTimeRange>();
    }
}
}
