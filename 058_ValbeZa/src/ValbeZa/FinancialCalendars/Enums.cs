namespace ValbeZa.FinancialCalendars
{
    /// <summary>
    /// Unique identifiers for supported calendar types
    /// </summary>
    public enum CalendarType
    {
        /// <summary>
        /// All calendar events, released through the various branches of the government and agencies involved
        /// </summary>
        Economic = 0,
        /// <summary>
        /// Earnings report for individual stocks
        /// </summary>
        Earnings,
        /// <summary>
        /// Public holidays
        /// </summary>
        Holiday,
        /// <summary>
        /// Dividend distribution
        /// </summary>
        Dividends,
    }

    /// <summary>
    /// Unique identifiers for supported calendar period types
    /// </summary>
    public enum CalendarPeriodType
    {
        /// <summary>
        /// Zero is the default for an unset field, so an uninitialized period reads as Unknown
        /// rather than a real window. The defined periods run 1 to 7 in order from two days back to
        /// next week.
        /// </summary>
        Unknown = 0,
        TwoDaysAgo = 1,
        Yesterday = 2,
        Today = 3,
        Tomorrow = 4,
        TwoDaysAhead = 5,
        ThisWeek = 6,
        NextWeek = 7,
    }
}
