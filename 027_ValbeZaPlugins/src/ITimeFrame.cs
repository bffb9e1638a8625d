using System;

using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Bar period: periodicity and value, bar type, comparison and time arithmetic.
    /// </summary>
    public interface ITimeFrame : IEquatable<ITimeFrame>, IComparable<ITimeFrame>, IComparable, ICloneable<ITimeFrame>, ICloneable, IFormattable
    {
        DatafeedHistoryPeriodicity Periodicity { get; }
        /// <summary>
        /// The name the time frame is shown and shared under, e.g. "Day" or "60 Min".
        /// </summary>
        string Name { get; }
        int PeriodicityValue { get; }
        int Value { get; }

        ITimeFrameParameters Parameters { get; }
        IBarTypeDescriptor BarTypeDescriptor { get; }

        /// <summary>
        /// IsEmpty and IsValid are separate flags.
        /// </summary>
        bool IsEmpty { get; }
        bool IsValid { get; }

        bool IsIntraDay { get; }
        bool IsEod { get; }
        bool IsNtb { get; }
        bool IsRegular { get; }

        /// <summary>
        /// Time frame this one is built from.
        /// </summary>
        ITimeFrame RootTimeFrame { get; }

        /// <summary>
        /// The parameters must be updated for an instrument before bars are built (see UpdateAsync).
        /// </summary>
        bool NeedsUpdate { get; }

        System.Threading.Tasks.Task UpdateAsync(IInstrument instrument);
        
        bool Greater(ITimeFrame tf);
        bool Smaller(ITimeFrame tf);
        /// <summary>
        /// Length in seconds, as a long.
        /// </summary>
        long GetSeconds();

        /// <summary>
        /// Times defaults to 1.
        /// </summary>
        DateTime NextBarTime(DateTime currentBarTime, IInstrument instrument, int times = 1);
        DateTime AddInterval(DateTime time, int count, IInstrument instrument);

        DateTime Truncate(DateTime timestamp, IInstrument instrument);
        /// <summary>
        /// RefPoint is an optional reference point for truncation.
        /// </summary>
        DateTime Truncate(DateTime timestamp, IInstrument instrument, DateTime? refPoint);

        /// <summary>
        /// Returns a normalised time frame.
        /// </summary>
        ITimeFrame Normalize();

        /// <summary>
        /// The length of a bar.
        /// </summary>
        TimeSpan Interval { get; }

        /// <summary>
        /// The name shown to the user: the periodicity, preceded by the value when it is not 1.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The kind of the periodicity, with every non-time-based kind as NoTimeBased.
        /// </summary>
        TimeFramePeriodicity PeriodicityConverted { get; }

		string ToString(string format);
    }
}
