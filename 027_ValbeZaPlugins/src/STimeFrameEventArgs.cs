/*
 * Event arguments carrying an updated time frame.
 */
using System;

namespace ValbeZa.Plugins
{
    public class STimeFrameEventArgs : EventArgs
    {
        /// <summary>
        /// The update time frame.
        /// </summary>
        public readonly TimeFrame TimeFrame;

        public STimeFrameEventArgs(ITimeFrame timeFrame)
        {
            // The cast needs a TimeFrame, so any other ITimeFrame implementation makes this
            // constructor throw.
            TimeFrame = (TimeFrame)timeFrame;
        }
    }
}
