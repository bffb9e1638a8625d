/*
 * Ties an instrument to an account code and creates a DatafeedPositionDomHandler for that
 * instrument at construction; all three are readonly fields.
 */
using ValbeZa.Helper.Handlers;
using ValbeZa.Plugins;

namespace PositionSnapshots
{
    internal sealed class PositionSnapshot
    {
        public readonly string AccountCode;

        public readonly IInstrument Instrument;

        public readonly DatafeedPositionDomHandler DomHandler;

        public PositionSnapshot(IInstrument instrument, string accountCode)
        {
            Instrument = instrument;
            AccountCode = accountCode;
            DomHandler = new DatafeedPositionDomHandler(instrument);
        }
    }
}
