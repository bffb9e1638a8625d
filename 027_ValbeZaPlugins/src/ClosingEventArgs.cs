using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Provides a container for the Closing event.
    /// </summary>
    public class ClosingEventArgs : EventArgs
    {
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
