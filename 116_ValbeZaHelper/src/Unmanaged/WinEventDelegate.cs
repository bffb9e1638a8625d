using System;

namespace ValbeZa.Helper.Unmanaged
{
    /// <summary>
    /// The callback of a window-event hook (user32's SetWinEventHook): the hook, the event, the window and the
    /// object and child it concerns, the thread and the time of the event.
    /// </summary>
    public delegate void WinEventDelegate(IntPtr hook, uint eventType, IntPtr hwnd, int idObject, int idChild, uint eventThread, uint eventTime);
}
