using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Carries one daily bar to event handlers. The field is readonly, but the bar it points to is
    /// mutable, so all handlers share and can alter the same object.
    /// </summary>
    public class DayOHLCVEventArgs : EventArgs
    {
        #region Instance Fields
        /// <summary>
        /// See <see cref="DayOHLCV"/>.
        /// </summary>
        public readonly DayOHLCV DayOHLCV;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DayOHLCVEventArgs"/> class.
        /// </summary>
        /// <param name="dayOHLCV">The day ohlcv.</param>
        public DayOHLCVEventArgs(DayOHLCV dayOHLCV)
        {
            DayOHLCV = dayOHLCV;
        }
        #endregion
    }
}
