using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Pairs a recovered order and its symbol with the instruments that might match it;
    /// ResolvedInstrument holds the chosen match, or null while unresolved.
    /// </summary>
    public class ResolveOrderInstrumentItem
    {
        public RecoveredOrder Order { get; set; }
        public string Symbol { get; set; }
        public InstrumentType InstrumentType { get; set; }
        public String Exchange { get; set; }
        public String Expiration { get; set; }
        public List<IInstrument> InstrumentCandidates { get; set; }
        public IInstrument ResolvedInstrument { get; set; }
        public object Tag { get; set; }

        public ResolveOrderInstrumentItem(string symbol, RecoveredOrder order, IEnumerable<IInstrument> instruments)
        {
            this.Symbol = symbol;
            this.Order = order;
            // Copies the candidates into a new list, so later changes to the passed sequence do
            // not reach this item.
            this.InstrumentCandidates = new List<IInstrument>(instruments);
        }

        /// <summary>Whether this item contrete instrument specification is the same as other</summary>
        public bool HasSameContract(ResolveOrderInstrumentItem other)
        {
            // Any difference in the requested symbol, type, exchange or expiration means a
            // different contract, whatever was resolved.
            if (this.Exchange != other.Exchange || this.Expiration != other.Expiration || this.InstrumentType != other.InstrumentType || this.Symbol != other.Symbol)
                return false;

            // Two unresolved items count as the same contract; one resolved and one not never do.
            // Resolved ones match on ordinal, case-sensitive expiration, exchange and name.
            return (this.ResolvedInstrument == null && other.ResolvedInstrument == null) ||
                (this.ResolvedInstrument != null && other.ResolvedInstrument != null &&
                  0 == String.Compare(this.ResolvedInstrument.Expiration, other.ResolvedInstrument.Expiration, StringComparison.Ordinal) &&
                  0 == String.Compare(this.ResolvedInstrument.Exchange, other.ResolvedInstrument.Exchange, StringComparison.Ordinal) &&
                  0 == String.Compare(this.ResolvedInstrument.Name, other.ResolvedInstrument.Name, StringComparison.Ordinal));
        }
    }
}
