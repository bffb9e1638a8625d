using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The event args for renaming a tab.
    /// </summary>
    public class TabRenamedEventArgs : EventArgs
    {
        #region Constructor..

        /// <summary>
        /// A constructor.
        /// </summary>
        /// <param name="newCaption">The new caption.</param>
        /// <param name="oldCaption">The old caption.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabRenamedEventArgs(string newCaption, string oldCaption)
        {
            // Stored as given; either caption may be null.
            NewCaption = newCaption;
            // The setters are public, so a handler can change these values before later handlers
            // read them.
            OldCaption = oldCaption;
        }

        #endregion
        
        #region Properties...

        /// <summary>
        /// Gets or sets the new caption.
        /// </summary>
        /// <value>The new caption.</value>
        public string NewCaption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Gets or sets the old caption.
        /// </summary>
        /// <value>The old caption.</value>
        public string OldCaption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion
    }
}
