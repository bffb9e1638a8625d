using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.Plugins;
using CsvHelper;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    /// <summary>
    /// Price column. While parsing, it also fills the Change cell of the same record.
    /// </summary>
    internal class Price : DoubleColumnBase
    {
        public override string DisplayName => "Price";
        /// <summary>
        /// Coloured cell type, the same one the Change column uses.
        /// </summary>
        protected override Type DgvColumnType { get { return typeof(ColorDoubleColumn); } }

        protected override string DgvColumnFormat => "0.00";

#if UNRESOLVED_API
        /// <summary>
        /// Parses the price and writes the change against the open price into the change column of the current record
        /// </summary>
        public override object ParseData(ICore core, IList<ValbeZa.Internal.Eod.Columns.Column> columns, ValbeZa.Internal.Eod.Columns.Column column, CsvReader reader, string data)
        {
            // The base parse runs first, so the plain parsed value is returned whenever the change
            // step is skipped or throws.
            var price = base.ParseData(core, columns, column, reader, data);

            try
            {
                var priceCol = (Price)GetColumnByType<Price>(column.Columns);
                var periodCol = (Open)GetColumnByType<Open>(column.Columns);
                var row = reader.CurrentRecord;
                
                // The change is written only when the Price and Open columns are both found, both
                // have an IndexName, and the record is long enough to hold both indexes. Otherwise
                // the record is left unchanged.
                if (priceCol != null &&
                    !string.IsNullOrEmpty(priceCol.IndexName) &&
                    periodCol != null &&
                    !string.IsNullOrEmpty(periodCol.IndexName) &&
                    row.Length > periodCol.Index &&
                    row.Length > priceCol.Index)
                { 
                    // Example: price 10.50 and open 10.00 give a change of 0.50.
                    var change = row[priceCol.Index].ToDouble()  - row[periodCol.Index].ToDouble();

                    var bl = (Change)GetColumnByType<Change>(column.Columns);
           
                    // The change goes into the record as text in Change's NumberFormat, so it is
                    // parsed when that column's own turn comes.
                    if (bl != null)
                        reader.CurrentRecord[bl.Index] = change.ToString(bl.NumberFormat);

                    return price.ToDouble();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so one bad record does not stop the load.
                Core.Instance.Logger.Error("SCANNER", ex);
            }

            return price;
        }
#endif
    }
}
