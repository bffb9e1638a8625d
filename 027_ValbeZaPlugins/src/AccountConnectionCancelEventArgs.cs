using ValbeZa.Plugins.Tasks;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// CancelEventArgs for AcctountConnection-Events
    /// </summary>
    public class AccountConnectionCancelEventArgs : AccountConnectionEventArgs
    {
        #region Fields

        /// <summary>
        /// Exposed read-only through AsyncHandlers.
        /// </summary>
        private AsyncEventArgsHandlers _asyncHandlers;

        /// <summary>
        /// Handlers set this to ask the connection service to cancel; whether it is honoured
        /// depends on the connection implementation.
        /// </summary>
        private bool _cancel;

        #endregion

        public AccountConnectionCancelEventArgs(AccountConnection connection)
            : base(connection)
        {
            _asyncHandlers = new AsyncEventArgsHandlers();
        }

        #region Properties

        /// <summary>
        /// Pass a value to be handled by the AccountConnection-Service and maybe
        /// otherwise to cancel this event (depends on the AccountConnection-Implementation!)
        /// </summary>
        /// <value>
        /// <c>true</c> if [cancel]; otherwise, <c>false</c>.
        /// </value>
        // ReSharper disable once UnusedMember.Global
        public bool Cancel { get { return _cancel; } set { _cancel = value; } }

        /// <summary>
        /// The information if this EventArgs will be handled async or sync
        /// can be used by eventhandlers
        /// </summary>
        /// <value>
        /// The async handlers.
        /// </value>
        // ReSharper disable once UnusedMember.Global
        public AsyncEventArgsHandlers AsyncHandlers { get { return _asyncHandlers; } }

        #endregion
    }
}
