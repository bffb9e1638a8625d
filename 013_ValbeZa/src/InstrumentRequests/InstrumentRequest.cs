/*
 * A queued request for one instrument; its own RequestId field hides the base class's RequestId.
 */
using ValbeZa.Plugins;

namespace InstrumentRequests
{
	internal sealed class InstrumentRequest: RequestBases.RequestBase
	{
		public readonly int RequestId;
		public readonly ValbeZa.Plugins.IInstrument Instrument;

		public InstrumentRequest(int requestId, ValbeZa.Plugins.IInstrument instrument)
		{
		}
	}
}
