namespace ValbeZa.Plugins
{
    /// <summary>
    /// Contains constants for formatting <see cref="ITimeFrame"/> instances.
    /// </summary>
    public static class TimeFrameFormatSpecifier
    {
        /// <summary>
        /// Medium format of standard format specifiers, one of which is "1d Daily" (which is common across AT).
        /// </summary>
        public const string Medium = "N";

        /// <summary>
        /// <see cref="Medium"/> in upper case.
        /// </summary>
        public const string MediumUpperCase = "NU";

        /// <summary>
        /// The same as <see cref="Medium"/>, except without spaces.
        /// </summary>
        public const string MediumWithoutSpaces = "S";

        /// <summary>
        /// The same as <see cref="MediumUpperCase"/>, except without spaces.
        /// </summary>
        public const string MediumUpperCaseWithoutSpaces = "SU";

        /// <summary>
        /// Medium format of time frame periodicity; can be "1" or "10".
        /// </summary>
        public const string MediumPeriodicity = "MP";

        /// <summary>
        /// Long format of time frame periodicity, which is "1" or "10 Range Bars" and so on.
        /// </summary>
        public const string LongPeriodicity = "LP";

        /// <summary>
        /// Database format is as follows: "<c>Bar;10</c>" and so on.
        /// </summary>
        public const string Database = "DB";

        /// <summary>
        /// For serialization.
        /// </summary>
        public const string Serialization = "@";

        /// <summary>
        /// For code generation - like <c>A2MarketTimeFrame.Daily_MARKET</c>
        /// </summary>
        public const string CodeGeneration = "CodeGen";
    }
}
