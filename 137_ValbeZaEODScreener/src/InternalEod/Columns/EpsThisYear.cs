/*
 * Declares a ValuationColumnBase column named "EPS/ThisY" that keeps the base class's
 * DgvColumnFormat.
 */
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class EpsThisYear : ValuationColumnBase
    {
        public override string Name => "EPS/ThisY";
        public override string DisplayName => "EPS/ThisY";
    }
}
