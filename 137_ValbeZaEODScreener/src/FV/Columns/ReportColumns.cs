/*
 * Holds every report grid column, built once by reflection, and lays them out in a DataGridView.
 * InitDgvColumns must run first to add each column's DgvColumn to the grid. SetColumnOrder then
 * sets DisplayIndex from either a name-to-rank map or a ranked name list. GetVisibleColumns reads
 * back the visible columns in on-screen order. The reflection order of _columns is the fallback
 * order wherever ranks tie.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.FV.Columns
{
    internal partial class ReportColumns : IEnumerable<ReportColumn>
    {
        /// <summary>
        /// Kept in reflection order; SetColumnOrder sorts a copy and uses this order as its
        /// tie-break.
        /// </summary>
        private readonly List<ReportColumn> _columns;

        /// <summary>
        /// Finds by reflection every concrete ReportColumn type in this assembly, so a new column
        /// class appears without registration.
        /// </summary>
        public ReportColumns()
        {
            _columns = typeof(ReportColumns).Assembly.GetTypes()
                .Where(type => !type.IsAbstract && typeof(ReportColumn).IsAssignableFrom(type))
                .Select(type => Activator.CreateInstance(type) as ReportColumn)
                .ToList();
        }

        public void InitDgvColumns(DataGridView dgv)
        {
            foreach (var c in this)
                dgv.Columns.Add(c.DgvColumn);
        }

        public void SetColumnOrder(IDictionary<string, int> columnOrder)
        {
            var ordered = new List<ReportColumn>(_columns);

            // Names missing from the map rank int.MaxValue, so they go after ranked ones; equal
            // ranks fall back to list position because List.Sort is not stable. Example:
            // {"Gap":1,"SMA20":2} gives Gap index 0, SMA20 index 1, the rest in list order.
            ordered.Sort((x, y) =>
            {
                int xOrder, yOrder;

                if (!columnOrder.TryGetValue(x.DisplayName, out xOrder))
                    xOrder = int.MaxValue;

                if (!columnOrder.TryGetValue(y.DisplayName, out yOrder))
                    yOrder = int.MaxValue;

                return xOrder != yOrder
                    ? xOrder.CompareTo(yOrder)
                    : _columns.IndexOf(x).CompareTo(_columns.IndexOf(y));
            });

            for (int i = 0; i < ordered.Count; i++)
                ordered[i].DgvColumn.DisplayIndex = i;
        }

        public void SetColumnOrder(IList<string> columnOrder)
        {
            // Ranks start at 1; a repeated name makes ToDictionary throw ArgumentException.
            var columnOrderDictionary = columnOrder
                .Select((column, i) => new { column, order = i + 1 })
                .ToDictionary(x => x.column, x => x.order);

            SetColumnOrder(columnOrderDictionary);
        }

        public IList<ReportColumn> GetVisibleColumns()
        {
            // Ordering by DisplayIndex follows what the user sees, not the reflection order.
            return _columns
                .Where(c => c.DgvColumn.Visible)
                .OrderBy(c => c.DgvColumn.DisplayIndex)
                .ToList();
        }

        public IEnumerator<ReportColumn> GetEnumerator() => _columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
