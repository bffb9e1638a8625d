using System;
using System.Windows.Forms;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// Shows the given cursor until disposed, then the one before.
    /// </summary>
    internal sealed class CursorChanger : IDisposable
    {
        private readonly Cursor _previous;

        public CursorChanger(Cursor cursor)
        {
            _previous = Cursor.Current;
            Cursor.Current = cursor;
        }

        public void Dispose()
        {
            Cursor.Current = _previous;
        }
    }
}
