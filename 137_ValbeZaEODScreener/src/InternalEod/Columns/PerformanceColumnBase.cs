/*
 * Gives performance columns a two-decimal format with a literal percent sign, and sets no column
 * type.
 */
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Columns;
using CsvHelper;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal abstract class PerformanceColumnBase : DoubleColumnBase
    {
        protected override string DgvColumnFormat => "{0:0.00} %";
    }
}
