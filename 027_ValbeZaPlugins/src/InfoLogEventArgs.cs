using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Arguments for the event that is raised when an <see cref="ValbeZa.Plugins.InfoLogMessage"/> is received.
    /// </summary>
    public class InfoLogEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and only exposed through a getter, so handlers cannot swap
        /// the message.
        /// </summary>
        private readonly InfoLogMessage _message;

        /// <summary>
        /// Gets the <see cref="ValbeZa.Plugins.InfoLogMessage"/> the represents the received message.
        /// </summary>
        /// <value>The received message.</value>
        public InfoLogMessage Message { get { return _message; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoLogEventArgs" /> class.
        /// </summary>
        /// <param name="message">The received message.</param>
        public InfoLogEventArgs(InfoLogMessage message)
        {
            // Stored as given with no null check, so Message can be null if the raiser passes
            // null.
            _message = message;
        }
    }
}
