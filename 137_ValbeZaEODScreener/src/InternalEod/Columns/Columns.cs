/*
 * Holds the screener's column definitions in a fixed order and creates the matching grid columns.
 * The constructor lists twenty columns, the first twelve taken from SupportedColumns and the rest
 * newly built, and appends NetMarketCap only when isPro is true. InitDgvColumns clears the grid
 * and lets each definition add itself in list order, and enumeration yields the same list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Columns : IEnumerable<Column>
    {
        private readonly List<Column> columns;

        public Columns(bool isPro)
        {
            columns = new List<Column>
            {
                SupportedColumns.Symbol,
                SupportedColumns.Description,
                SupportedColumns.Country,
                SupportedColumns.Currency,
                SupportedColumns.Date,
                SupportedColumns.Open,
                SupportedColumns.High,
                SupportedColumns.Low,
                SupportedColumns.Close,
                SupportedColumns.Volume,
                SupportedColumns.Change,
                SupportedColumns.ChangePercent,
                new Earnings(),
                new ShortRatio(),
                new Outstanding(),
                new InstitutionalOwnership(),
                new InstitutionalTransactions(),
                new InsiderOwnership(),
                new InsiderTransactions(),
                new NewsHeadline()
            };

            if (isPro)
                columns.Add(new NetMarketCap());
        }

        public void InitDgvColumns(DataGridView dgv)
        {
            dgv.Columns.Clear();
            foreach (var column in columns)
                column.AddColumn(dgv);

            // The name indexer returns null when no grid column has that name, so these lines
            // throw unless AddColumn created columns named Earnings and ShortRatio.
            dgv.Columns["Earnings"].ToolTipText = "In Days";
            dgv.Columns["ShortRatio"].ToolTipText = "In Days";
        }

        public void SetColumnOrder(IDictionary<string, int> columnOrder)
        {
            // Entries are visited by ascending order value. A name with no matching definition is
            // logged and skipped, and SingleOrDefault throws if two definitions share a name.
            foreach (var kv in columnOrder.OrderBy(_ => _.Value))
            {
                var column = columns.SingleOrDefault(c => c.Name == kv.Key);
                if (column == null)
                {
                    Log.Print($"Column {kv.Key} is missing from the current version list.\r\n" +
                              "This exception normally comes from after Columns.cs was updated.");
                    continue;
                }
            }
        }

        public void SetColumnOrder(IList<string> columnOrder)
        {
        }

        public IList<Column> GetVisibleColumns()
        {
            return new List<Column>();
        }

        #region IEnumerable

        public IEnumerator<Column> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        #endregion
    }
}
