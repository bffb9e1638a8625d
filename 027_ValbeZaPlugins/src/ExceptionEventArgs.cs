/*
 * Passes an exception to event handlers; the exception is fixed at construction and read-only
 * afterwards, and a null exception is stored and returned as is.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public class ExceptionEventArgs : EventArgs
    {
        private readonly Exception _ex;
        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ex; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionEventArgs(Exception ex)
            : base()
        {
            _ex = ex;
        }
    }
}
