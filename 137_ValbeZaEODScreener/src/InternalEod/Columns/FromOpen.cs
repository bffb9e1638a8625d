/*
 * FromOpen column keeps the technical base's percent format and double type.
 */
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class FromOpen : TechnicalColumnBase
    {
        public override string DisplayName => "FromOpen";

        public FromOpen()
        {
        }
    }
}
