/*
 * Technical columns parse as doubles and show as two-decimal values followed by a literal " %", so
 * 7 shows as "7.00 %".
 */
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Columns;
using CsvHelper;
using System;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal abstract class TechnicalColumnBase : DoubleColumnBase
    {
        protected override string DgvColumnFormat => "{0:0.00} %";

        protected override Type DgvColumnType => typeof(double);
    }
}
