/*
 * Defines the Change column as a DoubleColumnBase that shows its values in ColorDoubleColumn cells
 * with two fixed decimals. Price's ParseData can write price minus open into this column's record
 * cell as text before the cell is parsed.
 */
using System;
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.Plugins;
using CsvHelper;
using ValbeZa.Helper;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Change : DoubleColumnBase
    {
        public override string DisplayName => "Change";
        protected override Type DgvColumnType { get { return typeof(ColorDoubleColumn); } }

        protected override string DgvColumnFormat => "0.00";
    }
}
