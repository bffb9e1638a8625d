using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an argument of events AccountPositionAdded
    /// </summary>
    public class PositionEventArgs : EventArgs
    {
        /// <summary>
        /// The changed position
        /// </summary>
        public readonly ITradingPosition Position;

        /// <summary>
        /// The indicator whether the account is the active account of own trading workspace
        /// </summary>
        public readonly bool IsActiveAccount;

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionEventArgs"/> class.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="isActiveAccount">if set to <c>true</c> [is active account].</param>
        public PositionEventArgs(ITradingPosition position, bool isActiveAccount)
        {
            // IsActiveAccount lets handlers tell events for the workspace's active account apart
            // from events for other accounts.
            Position = position;
            IsActiveAccount = isActiveAccount;
        }

    }
}
