using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Provides a container for the Closing event.
    /// </summary>
    public class ClosingEventArgs : EventArgs
    {
        public ClosingEventArgs()
        {
        }

        /// <summary>
        /// value false: what was asked for (closing, the next step) doesn't go ahead, so Cancel is set.
        /// </summary>
        public ClosingEventArgs(bool value)
        {
            Cancel = !value;
        }

        #region Properties

        /// <summary>
        /// Gets or sets whether the closing action should be cancelled.
        /// </summary>
        public bool Cancel
        {
            // Defaults to false, so closing goes ahead unless a handler sets it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion
    }
}
