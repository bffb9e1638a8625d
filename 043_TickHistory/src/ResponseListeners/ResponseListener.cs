/*
 * Implements the fxcore2 IO2GResponseListener callbacks, which report completed requests, failed
 * requests and table updates. The constructor receives the session and a ForexConnectDatafeed, and
 * the readonly session field can be assigned only in a constructor.
 */
using System.Runtime.CompilerServices;
using ValbeZa.ForexConnect;
using fxcore2;

namespace ResponseListeners;

internal class ResponseListener : IO2GResponseListener
{
	private readonly O2GSession session;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ResponseListener(O2GSession session, ForexConnectDatafeed datafeed)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void onRequestCompleted(string requestId, O2GResponse response)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void onRequestFailed(string requestId, string error)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void onTablesUpdates(O2GResponse data)
	{
	}
}
