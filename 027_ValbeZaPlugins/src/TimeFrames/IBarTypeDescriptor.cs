using System;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// Descriptor for the bar type.
    /// </summary>
	public interface IBarTypeDescriptor : ICloneable<IBarTypeDescriptor>
    {
        /// <summary>
        /// Determines whether the descriptor describes the specified time frame.
        /// </summary>
        /// <param name="tf">The tf.</param>
        /// <returns><c>true</c> if the descriptor describes the specified TF, <c>false</c> otherwise.</returns>
        bool IsValid(ITimeFrame tf);

        /// <summary>
        /// Each member below interprets the given time frame under this descriptor's bar type.
        /// </summary>
        bool IsEmpty(ITimeFrame tf);

        /// <summary>
        /// Intraday and end-of-day checks for the time frame.
        /// </summary>
        bool IsIntraday(ITimeFrame tf);
        bool IsEod(ITimeFrame tf);

        /// <summary>
        /// Tells whether the time frame uses Ntb bars.
        /// </summary>
        bool IsNtb(ITimeFrame tf);

        /// <summary>
        /// Says whether bars of this time frame include non-market time.
        /// </summary>
        BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf);

        /// <summary>
        /// Returns the time frame that this one is derived from.
        /// </summary>
        ITimeFrame RootTimeFrame(ITimeFrame tf);

        /// <summary>
        /// Gets the seconds per bar.
        /// </summary>
        /// <param name="tf">The tf.</param>
        /// <returns>The seconds per bar.</returns>
        long GetSeconds(ITimeFrame tf);


        /// <summary>
        /// Creates a new TimeFrame instance from the periodicity and the periodicity value.
        /// </summary>
        /// <param name="periodicity">The periodicity.</param>
        /// <param name="parameters">The periodicity value.</param>
        /// <returns>A new Time Frame instance, if periodicity and the parameters can be combined, null otherwise.</returns>
        ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null);


        /// <summary>
        /// Tries to get the object for the specified string. The result off this method will be used in the whole application as a time frame.
        /// Don't forget to cache the result, in case this method is called to often.
        /// </summary>
        /// <param name="text">The string representation of the time frame.</param>
        /// <param name="formatSpecifier">The format specifier. Usually 'time frame key'_[parameters]</param>
        /// <param name="culture">The culture.</param>
        /// <param name="tf">The tf.</param>
        /// <returns><c>true</c> if the info could be parsed, <c>false</c> otherwise.</returns>
        bool TryParse(string text, string formatSpecifier, System.Globalization.CultureInfo culture, out ITimeFrame tf);


        /// <summary>
        /// Parses only the periodicity part, without parameters; returns false when the text is not
        /// recognised.
        /// </summary>
        bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity);

        /// <summary>
        /// Creates a builder that forms bars of the time frame for the instrument.
        /// </summary>
        IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf);
        /// <summary>
        /// Creates a builder that continues the bars already held in the store.
        /// </summary>
        IBarBuilder CreateBarBuilder(IBarStore barStore);
        /// <summary>
        /// Adds the interval to the specified time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="tf">The tf.</param>
        /// <param name="count">The count.</param>
        /// <param name="instrument">The instrument. For Time bars possible associated session must be respected!</param>
        /// <returns>
        /// The bar time.
        /// </returns>
        DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument);

        /// <summary>
        /// Returns the deadline for the last update of the bar at the given bar time, optionally
        /// using market time.
        /// </summary>
        DateTime GetLastUpdateDeadline(IInstrument instrument, ITimeFrame tf, DateTime barTime, 
            bool useMarketTime = false);

        /// <summary>
        /// Normalizes the specified bar type. For example: 3 minute bars in second periodicity is equal to 180 second periodicity bars.
        /// </summary>
        /// <param name="timeFrame">The type, which should be normalized.</param>
        /// <returns>The normalized bar type.</returns>
        ITimeFrame Normalize(ITimeFrame timeFrame);

        /// <summary>
        /// Determines the last bar time for the specified time in seconds on periodicity with the specified value.
        /// Instrument parameter is necessary to get market time of a trading day (round time value in seconds to the nearest value from TimeCollection).
        /// </summary>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="tf">The tf.</param>
        /// <param name="instrument">The instrument.</param>
        /// <param name="refPoint">The ref point.</param>
        /// <returns>The last bar time.</returns>
        DateTime Truncate(DateTime timestamp, ITimeFrame tf, IInstrument instrument, DateTime? refPoint);

        /// <summary>
        /// Formats the time frame with the given format and optional provider.
        /// </summary>
        string ToString(ITimeFrame tf, string format, IFormatProvider provider = null);

        /// <summary>
        /// Converts a request to an equivalent request on regular bars.
        /// </summary>
        DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request);
    }
}
