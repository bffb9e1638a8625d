using System;
using ValbeZa.Plugins;

namespace TimeAlertsWorkspace
{
    /// <summary>
    /// How a time alert repeats: not at all, every so many units, or once on the next day, week, month, season,
    /// half year or year.
    /// </summary>
    internal enum IterationType
    {
        None,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        OnceNextDay,
        OnceNextWeek,
        OnceNextMonth,
        OnceNextSeason,
        OnceNextHalYear,
        OnceNextYear
    }

    /// <summary>
    /// The time-alert members the panel reads, under the names it gives them.
    /// </summary>
    internal static class TimeAlertMembers
    {
        extension(ITimeAlert alert)
        {
            public bool Fired => alert.Performed;

            public string Message => alert.Reason ?? string.Empty;

            public bool Is2ShowMessageBox => alert.Is2ShowPopup;

            /// <summary>
            /// An alert without iteration fires once: it does not repeat.
            /// </summary>
            public IterationType RepeatInterval => alert.Iteration > 0 ? (IterationType)Enum.Parse(typeof(IterationType), alert.IterationType.ToString()) : IterationType.None;

            /// <summary>
            /// The alert fires no more; the manager then drops it.
            /// </summary>
            public void DeleteAlert()
            {
                var timeAlert = alert as TimeAlertModels.TimeAlert;
                if (timeAlert != null)
                    timeAlert.Performed = true;
            }
        }
    }
}
