using System.Drawing;
using System.Linq;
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
            _view = view;
            _view.Host = this;
            InitPopup();
        }

        /// <summary>
        /// While the popup is open, scrolling its grid closes it (its row moves away).
        /// </summary>
        private void LockOverlay()
        {
            if (_hostedDGV != null)
                _hostedDGV.Scroll += HostedDgvScroll;
        }

        private void UnlockOverlay()
        {
            if (_hostedDGV != null)
                _hostedDGV.Scroll -= HostedDgvScroll;
        }

        private void HostedDgvScroll(object sender, ScrollEventArgs e)
        {
            _hostedDGV_Scroll(_hostedDGV);
        }

        private void InitPopup()
        {
            AutoSize = false;
            Padding = Padding.Empty;
            var host = new ToolStripControlHost(_view) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty, Size = _view.Size };
            Items.Add(host);
            Size = host.Size;
            if (_view is ScanToolPopupView popupView)
                popupView.CloseRequest += _view_CloseRequest;
        }

        /// <summary>
        /// A popup for the view that edits the tool of the owner's grid row (ShowPopupAnchored shows it there).
        /// </summary>
        public ScanToolPopupHost(T view, Control owner, int rowIndex)
            : this(view)
        {
            _prevParentControl = owner;
        }

        /// <summary>
        /// Raised when the popup has closed.
        /// </summary>
        public event FormClosedEventHandler FormClosed;

        /// <summary>
        /// The row the popup edits.
        /// </summary>
        public DataGridViewRow AnchorRow { get { return _hostedRow; } }

        /// <summary>
        /// Shows the popup below the grid's cell.
        /// </summary>
        public void ShowPopupAnchored(DataGridView dgv, int rowIndex, int columnIndex)
        {
            var cell = dgv.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            Show(dgv, dgv.Rows[rowIndex], new Point(cell.Left, cell.Bottom));
        }

        public T View { get { return _view; } }

        public DataGridView HostedDgv { get { return _hostedDGV; } }

        public DataGridViewRow HostedRow { get { return _hostedRow; } }

        /// <summary>
        /// Remembers the grid and row it is anchored to, so HostedDgv and HostedRow refer to the
        /// pair passed here.
        /// </summary>
        public void Show(DataGridView hostedDgv, DataGridViewRow hostedRow, Point location)
        {
            _hostedDGV = hostedDgv;
            _hostedRow = hostedRow;
            _enterLocation = location;
            LockOverlay();
            Show(hostedDgv, location);
        }

        private void _hostedDGV_Scroll(DataGridView dgv)
        {
            Close();
        }

        protected override bool TopMost { get { return true; } }

        /// <summary>
        /// While the editor's Load data dialog is up, only the editor itself closes it (a click in the dialog is no
        /// click outside it), so the loaded lines land in it.
        /// </summary>
        protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason != ToolStripDropDownCloseReason.CloseCalled && Application.OpenForms.OfType<LoadDataDialog>().Any())
                e.Cancel = true;
            base.OnClosing(e);
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            UnlockOverlay();
            FormClosed?.Invoke(this, new FormClosedEventArgs(CloseReason.UserClosing));
        }

        private void _view_CloseRequest(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
