using System.Windows.Forms;

namespace ValbeZa.API.ScanningEscort.Popups
{
    /// <summary>
    /// The constraint requires T to be a Control that implements this interface, so Host is typed
    /// to that concrete control.
    /// </summary>
    interface IToolPopupHostedControl<T> where T : Control, IToolPopupHostedControl<T>
    {
        ScanToolPopupHost<T> Host { get; set; }
    }
}
