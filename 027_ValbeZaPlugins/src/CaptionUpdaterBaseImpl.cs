using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Used for updating the tab's caption for the current control.
    /// </summary>
    public class CaptionUpdaterBaseImpl : AlroniaBaseUserControl
    {
        /// <summary>
        /// Happens when the control caption changed.
        /// </summary>
        public EventHandler<TabRenamedEventArgs> TabNameChanged;

        #region Constructors...

        /// <summary>
        /// A constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CaptionUpdaterBaseImpl()
        {
        }

        #endregion

        #region IControl Methods

        /// <summary>
        /// When the control caption changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnTabNameChanged(object sender, TabRenamedEventArgs e)
        {
            // Copies the delegate first so a handler removed between the null check and the call
            // cannot cause a null reference.
            var tabNameChanged = TabNameChanged;
            if (tabNameChanged == null)
                return;

            // Passes this instead of the incoming sender, so subscribers always see this control
            // as the source.
            tabNameChanged(this, e);
        }

        #endregion
    }
}
