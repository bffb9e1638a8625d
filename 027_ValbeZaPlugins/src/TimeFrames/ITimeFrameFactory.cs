using System.Globalization;

namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// Registers bar type descriptors by key and creates or parses time frames.
    /// </summary>
    public interface ITimeFrameFactory : IPlugin
    {
        /// <summary>
        /// Registers the descriptor under the given key.
        /// </summary>
        void Register(string key, IBarTypeDescriptor descriptor);

        IBarTypeDescriptor CreateRegularBarTypeDescriptor();
        /// <summary>
        /// Creates a time frame from a periodicity and a single integer value.
        /// </summary>
        ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, int periodicityValue);

        ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null);

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="formatSpecifier">The format specifier.</param>
        /// <returns>The parsed time frame.</returns>
        ITimeFrame Parse(string value, CultureInfo culture = null, string formatSpecifier = "@");

        /// <summary>
        /// Parses only the periodicity from the text.
        /// </summary>
        DatafeedHistoryPeriodicity ParsePeriodicity(string value);
    }
}
