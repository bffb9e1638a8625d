namespace ValbeZa.Plugins.Statistics
{
    /// <summary>
    /// Describes a periods splitter.
    /// </summary>
    public enum StatisticResultPeriodsType
    {
        /// <summary>
        /// Members take implicit values in declaration order, so reordering changes them.
        /// </summary>
        Annual,
        Daily,
        DayOfWeek,
        HourOfDay,
        Monthly,
        Weekly,
    }
}
