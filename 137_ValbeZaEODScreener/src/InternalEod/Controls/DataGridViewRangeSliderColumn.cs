/*
 * Grid column whose cells come from a DataGridViewRangeSliderCell template passed to the base
 * column.
 */
namespace ValbeZa.EODScreener.InternalEod.Controls
{
    internal sealed class DataGridViewRangeSliderColumn : 
        DataGridViewFilterParameterColumn
    {
        public DataGridViewRangeSliderColumn()
            : base(new DataGridViewRangeSliderCell())
        {

        }
    }
}
