/*
 * Gap column keeps the technical base's two-decimal percent format and double type.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Gap : TechnicalColumnBase
    {
        public override string DisplayName => "Gap";

        public Gap()
        {
        }
    }
}
