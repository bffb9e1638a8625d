/*
 * Holds one queued history-bars request: the caller's query, its callback, a retry counter, and a
 * bar store made from the query's instrument and time frame.
 */
using ValbeZa.Plugins;

namespace HistoryBarRequests
{
	internal sealed class HistoryBarsRequest: RequestBases.RequestBase
	{
		public int Attempts;
		public readonly int BarCount;
		public readonly ValbeZa.Plugins.DatafeedHistoryBarsCallback Callback;
		public ValbeZa.Plugins.IBarStore BarStore;

		public readonly ValbeZa.Plugins.DatafeedHistoryRequest Request;

		public HistoryBarsRequest(int requestId, int operationId, ValbeZa.Plugins.DatafeedHistoryRequest request, ValbeZa.Plugins.DatafeedHistoryBarsCallback callback)
			: base(requestId, operationId)
		{
			Request = request;
			// The requested count is copied once, when the request is built.
			BarCount = request.BarsCount;
			Callback = callback;
			BarStore = new ValbeZa.Helper.BarStore(request.Instrument, request.TimeFrame);
		}
	}
}
