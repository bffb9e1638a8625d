/*
 * An enum of seven choices, from a single trade through daily to yearly.
 */
namespace ValmeTor.TradingJournal.Summary
{
    internal enum PeridPnL
    {
        Trade,
        Daily,
        Weekly,
        Monthly,
        WeekDay,
        DayHours,
        Yearly
    }
}
