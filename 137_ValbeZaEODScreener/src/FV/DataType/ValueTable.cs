using System.Linq;
using ValbeZa.EODScreener.FV.Parameters;

namespace ValbeZa.EODScreener.FV.DataType
{
    /// <summary>
    /// A filter parameter's choices as the rows of a table, as its grid cell lists them.
    /// </summary>
    internal sealed class ValueTable
    {
        public ValueTable(FilterParameterValue[] values)
        {
            Rows = (values ?? new FilterParameterValue[0]).Select(v => new DataTableRow(v)).ToArray();
        }

        public DataTableRow[] Rows { get; }
    }

    /// <summary>
    /// One choice of a filter parameter, shown by its display text.
    /// </summary>
    internal sealed class DataTableRow
    {
        public DataTableRow(FilterParameterValue value)
        {
            Value = value;
        }

        public FilterParameterValue Value { get; }

        public override string ToString() => Value.Display;
    }
}
