namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// The daily time frame of a series that reads each day's value; a copy of the series tool gets the plain
    /// daily time frame instead.
    /// </summary>
    public sealed class TimeFrameDailyValue : TimeFrame
    {
        public TimeFrameDailyValue() : base(DatafeedHistoryPeriodicity.Day, 1)
        {
        }
    }

    /// <summary>
    /// Time frames by name: "Daily", or a name qualifier such as "Minute 5".
    /// </summary>
    public static class Converter
    {
        public static ITimeFrame FromString(string name)
        {
            return name == "Daily" ? new TimeFrame(DatafeedHistoryPeriodicity.Day, 1) : TimeFrame.FromString(name);
        }
    }
}
