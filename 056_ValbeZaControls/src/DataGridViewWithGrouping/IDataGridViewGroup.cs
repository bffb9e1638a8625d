/*
 * Contract for one group in a grouped grid: its column, value, label, row count, height and
 * collapsed state, comparable and cloneable.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewWithGrouping
{
    public interface IDataGridViewGroup : IComparable, ICloneable
    {
        string Text { get; set; }

        object Value { get; set; }

        bool Collapsed { get; set; }

        DataGridViewColumn Column { get; set; }

        int ItemCount { get; set; }

        int Height { get; set; }
    }
}
