using System.Windows.Forms;

namespace WatchGrid
{
    /// <summary>
    /// The watch list's grid: a double-buffered grid in virtual mode, whose cells the watch control
    /// fills from its rows.
    /// </summary>
    internal sealed class WatchGridView : DataGridView
    {
        public WatchGridView()
        {
            DoubleBuffered = true;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
    }
}
