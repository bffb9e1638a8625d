/*
 * Holds the fields shared by tick and bar history requests: a retry count, the current and last
 * DatafeedHistoryRequest, a ChainedCollection of DatafeedTickData and a start/end time window. All
 * are unchecked get/set properties, so callers must keep StartTime no later than EndTime and set
 * the collection before adding to it.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Helper.Collection;
using ValbeZa.Plugins;

namespace HistoryRequests;

internal class HistoryRequestBase
{
	private int retryCount;

	private DateTime startTime;

	private DateTime endTime;

	public int RetryCount
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.retryCount;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.retryCount = value;
		}
	}

	public DatafeedHistoryRequest CurrentRequest { get; set; }

	public DatafeedHistoryRequest LastRequest { get; set; }

	public ChainedCollection<DatafeedTickData> TickData { get; set; }

	public DateTime StartTime
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.startTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.startTime = value;
		}
	}

	public DateTime EndTime
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.endTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.endTime = value;
		}
	}

	public DatafeedTicksData TicksData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public HistoryRequestBase()
	{
	}
}
