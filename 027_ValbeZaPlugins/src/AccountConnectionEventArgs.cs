using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Simple EventArgs for Account-Connection-Events
    /// </summary>
    public class AccountConnectionEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor; handlers cannot swap the connection.
        /// </summary>
        private readonly AccountConnection _connection;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// connection is stored as given; null is not rejected here.
        /// </summary>
        public AccountConnectionEventArgs(AccountConnection connection)
        {
            _connection = connection;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Connection this EventArgs refer to
        /// </summary>
        /// <value>
        /// The connection.
        /// </value>
        // ReSharper disable once UnusedMember.Global
        public AccountConnection Connection { get { return _connection; } }

        #endregion
    }
}
