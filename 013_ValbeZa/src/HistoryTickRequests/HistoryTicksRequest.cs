/*
 * Holds one queued tick-history request: the instrument, the from/to range, its callback, a
 * progress counter, and a tick-data container for that instrument.
 */
using System;
using System.Linq;
using ValbeZa.Plugins;

namespace HistoryTickRequests
{
	internal sealed class HistoryTicksRequest : RequestBases.RequestBase
	{
		public int Progress;
		public readonly int MaxTicks;
		public readonly System.DateTime From;
		public readonly System.DateTime To;
		public readonly ValbeZa.Plugins.DatafeedHistoryTicksCallback Callback;
		public readonly ValbeZa.Plugins.DatafeedTicksData Data;

		public readonly ValbeZa.Plugins.IInstrument Instrument;

		/// <summary>
		/// Gives the same value as From, but as a property instead of a field.
		/// </summary>
		public System.DateTime FromDateTime => From;

		public HistoryTicksRequest(int requestId, int operationId, ValbeZa.Plugins.IInstrument instrument, System.DateTime from, System.DateTime to, ValbeZa.Plugins.DatafeedHistoryTicksCallback callback)
			: base(requestId, operationId)
		{
			Instrument = instrument;
			From = from;
			To = to;
			Callback = callback;
			// When the instrument is not a concrete Instrument, the `as` cast gives null and null
			// is passed to the container.
			Data = new ValbeZa.Plugins.DatafeedTicksData(instrument as ValbeZa.Plugins.Instrument);
		}
	}
}
