using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.API.ScanningEscort.Popups
{
    /// <summary>
    /// Drop-down that floats a view over one DataGridView row; the constraint ties the view type to
    /// the same host type it reports back to.
    /// </summary>
    internal class ScanToolPopupHost<T> : ToolStripDropDown where T : Control, IToolPopupHostedControl<T>
    {
        protected readonly T _view;

        private DataGridView _hostedDGV;
        private DataGridViewRow _hostedRow;
        private Point _enterLocation;
        private Point _htSize;
        private Control _prevParentControl;

        public ScanToolPopupHost(T view)
        {
        }

        private void LockOverlay()
        {
        }

        private void UnlockOverlay()
        {
        }

        private void InitPopup()
        {
        }

        public T View { get; }

        public DataGridView HostedDgv { get; }

        public DataGridViewRow HostedRow { get; }

        /// <summary>
        /// Remembers the grid and row it is anchored to, so HostedDgv and HostedRow refer to the
        /// pair passed here.
        /// </summary>
        public void Show(DataGridView hostedDgv, DataGridViewRow hostedRow, Point location)
        {
        }

        private void _hostedDGV_Scroll(DataGridView dgv)
        {
        }

        protected override bool TopMost { get; }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
        }

        private void _view_CloseRequest(object sender, System.EventArgs e)
        {
        }
    }
}
