/*
 * Bundles a request id, a history request and a bars callback into one object whose values are
 * fixed at construction and read through get-only properties.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
namespace DatafeedHistory;

internal class HistoryBarsRequestHandler
{
	private readonly int requestId;

	private readonly ValbeZa.Plugins.DatafeedHistoryBarsCallback callback;

	public int RequestId
	{
		get
		{
			return requestId;
		}
	}

	public DatafeedHistoryRequest Request { get; }

	public DatafeedHistoryBarsCallback Callback
	{
		get
		{
			return callback;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public HistoryBarsRequestHandler(int id, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback barsCallback)
	{
		// Stores all three arguments as given, with no null or range checks.
		requestId = id;
		Request = request;
		callback = barsCallback;
	}
}
