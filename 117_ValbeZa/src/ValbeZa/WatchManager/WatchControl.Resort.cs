using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ResortScheduling;
using Styling;

namespace ValbeZa.WatchManager
{
    /// <summary>
    /// The watch's delayed re-sort: with a re-sort timeout, a sorted watch re-sorts a row through the re-sort scheduler
    /// once the row's values have stood still, instead of on each update.
    /// </summary>
    public partial class WatchControl
    {
        private ResortScheduler resortScheduler;
        private readonly Dictionary<WatchRow, ColumnCellStyle> resortStyles = new Dictionary<WatchRow, ColumnCellStyle>();

        /// <summary>
        /// The re-sort interval (the re-sort interval panel's value); zero re-sorts the watch on each update.
        /// </summary>
        public TimeSpan ResortTimeout
        {
            get { return sorter.ResortTimeout; }
            set { sorter.ResortTimeout = value; }
        }

        /// <summary>
        /// Re-sorts the sorted watch after an update of the row: at once without a re-sort timeout, else through the
        /// scheduler, the row marked until then.
        /// </summary>
        private void ResortAfterUpdate(WatchRow row)
        {
            if (sorter.ResortTimeout <= TimeSpan.Zero)
            {
                RefreshData();
                return;
            }
            if (resortScheduler == null)
                resortScheduler = new ResortScheduler(this, core);
            var sortIndex = sorter.SortItems[0].Index;
            ColumnCellStyle style;
            if (!resortStyles.TryGetValue(row, out style))
                resortStyles[row] = style = new ColumnCellStyle(GetColumnAt(sortIndex), row, sortIndex, resortScheduler);
            row.IsHighlighted = true;
            resortScheduler.ScheduleResort(style, sortIndex, 0);
            RefreshLayout();
        }

        /// <summary>
        /// A scheduled re-sort that came due: the row's cell of the column takes the colour given, the row the mark, and the watch re-sorts while it
        /// is still sorted by the column the re-sort was scheduled for.
        /// </summary>
        internal void Update(object row, object columnIndex, Color color, bool highlighted, int sortIndex, int priority)
        {
            var watchRow = row as WatchRow;
            if (watchRow != null && columnIndex is int)
            {
                // The colour is the cell's; transparent gives the cell back the row's (mark) colour.
                if (color.A == 0)
                    watchRow.CellColors.Remove((int)columnIndex);
                else
                    watchRow.CellColors[(int)columnIndex] = color;
                watchRow.IsHighlighted = highlighted;
            }
            if (sorter.SortItems.Any(i => i.Index == sortIndex))
                RefreshData();
            else
                RefreshLayout();
        }
    }
}
