/*
 * Carries the state of one bar-history request. It adds three things to the shared request fields
 * of HistoryRequestBase: a DatafeedHistoryBarsCallback, a primary IBarStore and a backup
 * IBarStore. Each is exposed through a plain get/set property with no checks, so any of them can
 * be null until a caller assigns it.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using HistoryRequests;

namespace BarHistory;

internal class BarHistoryRequest : HistoryRequestBase
{
	private DatafeedHistoryBarsCallback barsCallback;

	private IBarStore barStore;

	private IBarStore backupBarStore;

	public DatafeedHistoryBarsCallback BarsCallback
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.barsCallback;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.barsCallback = value;
		}
	}

	public IBarStore BarStore
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.barStore;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.barStore = value;
		}
	}

	public IBarStore BackupBarStore
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.backupBarStore;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.backupBarStore = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public BarHistoryRequest(DatafeedHistoryRequest request)
	{
	}
}
