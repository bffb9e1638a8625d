/*
 * Financial columns share the double parsing and add nothing else.
 */
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Columns;
using CsvHelper;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal abstract class FinancialColumnBase : DoubleColumnBase
    {
    }
}
