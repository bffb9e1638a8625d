using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.EODScreener.FV.Columns
{
    /// <summary>
    /// The column editor's view of the list: the columns it can offer (one shared instance a column
    /// class) and the chosen ones, in their order.
    /// </summary>
    internal partial class ReportColumns
    {
        private static IList<ReportColumn> _availableColumns;

        /// <summary>
        /// One instance of every column class, made once, so that the editor can find a chosen column
        /// among them by reference.
        /// </summary>
        public static IList<ReportColumn> AvailableColumns => _availableColumns ?? (_availableColumns = new ReportColumns()._columns.AsReadOnly());

        public int Count => _columns.Count;

        public ReportColumn this[int index] => _columns[index];

        /// <summary>
        /// Puts the available instance of each chosen column's class in its place, and drops the chosen
        /// columns whose class is not available.
        /// </summary>
        public void Validate(IEnumerable<ReportColumn> availableColumns)
        {
            var available = availableColumns.ToList();
            var valid = _columns
                .Select(column => available.FirstOrDefault(a => a.GetType() == column.GetType()))
                .Where(column => column != null)
                .Distinct()
                .ToList();
            Copy(valid);
        }

        /// <summary>
        /// The given columns, in their order, become the chosen ones.
        /// </summary>
        public void Copy(IEnumerable<ReportColumn> columns)
        {
            var chosen = columns.ToList();
            _columns.Clear();
            _columns.AddRange(chosen);
        }
    }
}
