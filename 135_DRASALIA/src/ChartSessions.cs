using System;

namespace DRASALIA
{
    /// <summary>
    /// A bar's or a session's time span, with the bar period it was built from.
    /// </summary>
    public class ChartBarSpan
    {
        public DateTime Begin;
        public DateTime End;
        public int BarInterval;
        public ValbeZa.Plugins.DatafeedHistoryPeriodicity IntervalType;
    }

    public struct ChartSession
    {
        public DateTime Start;
        public DateTime End;
    }

    /// <summary>
    /// Trading sessions of the base series: a session per calendar day from SessionStart to
    /// SessionEnd, on the days the instrument trades.
    /// </summary>
    public class ChartSessions
    {
        public TimeSpan SessionStart = TimeSpan.Zero;
        public TimeSpan SessionEnd = TimeSpan.FromDays(1);
        public Func<DateTime, bool> IsTradingDay = d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday;

        public ChartSession GetNextSessionStartAndEnd(DateTime time)
        {
            DateTime day = time.Date.Add(SessionStart) > time ? time.Date : time.Date.AddDays(1);
            while (!IsTradingDay(day))
                day = day.AddDays(1);
            return new ChartSession { Start = day.Add(SessionStart), End = day.Add(SessionEnd) };
        }

        public bool IsNextSessionAvailable(DateTime time)
        {
            return IsTradingDay(GetNextSessionStartAndEnd(time).Start.Date);
        }

        public DateTime GetPriorSessionStart(DateTime time)
        {
            DateTime day = time.Date.Add(SessionStart) < time ? time.Date : time.Date.AddDays(-1);
            while (!IsTradingDay(day))
                day = day.AddDays(-1);
            return day.Add(SessionStart);
        }
    }
}
