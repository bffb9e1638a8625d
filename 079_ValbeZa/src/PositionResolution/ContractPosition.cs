/*
 * Pairs an IB Contract with a ResolvePositionInstrumentItem; both references are set once in the
 * constructor, exposed read-only and not checked for null.
 */
using ValbeZa.Controls;
using IBApi;

namespace PositionResolution
{
    internal sealed class ContractPosition
    {
        private readonly Contract contract;

        private readonly ResolvePositionInstrumentItem instrumentItem;

        public ContractPosition(Contract contract, ResolvePositionInstrumentItem instrumentItem)
        {
            this.contract = contract;
            this.instrumentItem = instrumentItem;
        }

        public Contract Contract
        {
            get { return contract; }
        }

        public ResolvePositionInstrumentItem InstrumentItem
        {
            get { return instrumentItem; }
        }
    }
}
