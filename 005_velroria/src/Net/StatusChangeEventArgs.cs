using System;

namespace velroria.Net
{
    /// <summary>
    /// Arguments used when connection status changes.
    /// </summary>
    public class StatusChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Old status before switch.
        /// </summary>
        protected Status _previousStatus;

        /// <summary>
        /// New status
        /// </summary>
        protected Status _newStatus;

        #region Constructors
        /// <summary>
        /// Sole constructor used internally to create status change arguments.
        /// </summary>
        /// <param name="previousStatus"></param>
        /// <param name="newStatus"></param>
        internal StatusChangeEventArgs(Status previousStatus, Status newStatus)
        {
            // Both values are fixed at construction; the class exposes only getters.
            _previousStatus = previousStatus;
            _newStatus = newStatus;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the previous status.
        /// </summary>
        public Status PreviousStatus
        {
            get
            {
                return _previousStatus;
            }
        }

        /// <summary>
        /// Gets the new status.
        /// </summary>
        public Status NewStatus
        {
            get
            {
                return _newStatus;
            }
        }
        #endregion
    }
}
