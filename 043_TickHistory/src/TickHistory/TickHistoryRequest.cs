/*
 * Specializes HistoryRequestBase for tick history by adding one DatafeedHistoryTicksCallback. It
 * sits behind an unchecked get/set property and stays null until a caller assigns it.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using HistoryRequests;

namespace TickHistory;

internal class TickHistoryRequest : HistoryRequestBase
{
	private DatafeedHistoryTicksCallback ticksCallback;

	public DatafeedHistoryTicksCallback TicksCallback
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.ticksCallback;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.ticksCallback = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TickHistoryRequest()
	{
	}
}
