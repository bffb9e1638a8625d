using System;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// This class is required to specify how weekends are to be treated for a specific indicator.
    /// By default weekends are taken into account, so this class is only required under special circumstances.
    /// </summary>
    public class ExcludeWeekendsDescription : ICloneable<ExcludeWeekendsDescription>, ICloneable
    {
        /// <summary>
        /// Exclusion is on by default even though the class comment says weekends are counted by
        /// default; the window itself only applies when an indicator is given this object.
        /// </summary>
        private bool _excludeWeekend = true;
        private DayOfWeek fromDay = DayOfWeek.Friday;
        /// <summary>
        /// Defaults exclude from Friday 23:59 to Sunday 23:59, a window of exactly 48 hours.
        /// </summary>
        private TimeSpan fromTime = new TimeSpan(23, 59, 00);
        /// <summary>
        /// FromDay/ToDay and the times are not checked against each other here, so a "to" earlier
        /// than the "from" is accepted.
        /// </summary>
        private DayOfWeek toDay = DayOfWeek.Sunday;
        private TimeSpan toTime = new TimeSpan(23, 59, 00);

        /// <summary>
        /// Indicates if weekends should be excluded.
        /// </summary>
        public bool ExcludeWeekend
        {
            get { return _excludeWeekend; }
            set { _excludeWeekend = value; }
        }

        /// <summary>
        /// Indicates from day to exclude data from.
        /// </summary>
        public DayOfWeek FromDay
        {
            get { return fromDay; }
            set { fromDay = value; }
        }

        /// <summary>
        /// Indicates from time to exclude data from.
        /// </summary>
        public TimeSpan FromTime
        {
            get { return fromTime; }
            set { fromTime = value; }
        }

        /// <summary>
        /// Indicates to which day to exclude data to.
        /// </summary>
        public DayOfWeek ToDay
        {
            get { return toDay; }
            set { toDay = value; }
        }

        /// <summary>
        /// Indicates to which time to exclude data to.
        /// </summary>
        public TimeSpan ToTime
        {
            get { return toTime; }
            set { toTime = value; }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Returns a clone of this instance.</returns>
        public ExcludeWeekendsDescription Clone()
        {
            // Every field is a value type, so this member-by-member copy shares no state with the
            // original.
            var excludeWeekendsDescription = new ExcludeWeekendsDescription
            {
                ExcludeWeekend = ExcludeWeekend,
                FromDay = FromDay,
                FromTime = FromTime,
                ToDay = ToDay,
                ToTime = ToTime
            };

            return excludeWeekendsDescription;
        }

        /// <summary>
        /// Explicit implementation so the untyped interface returns the same copy as the typed
        /// Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
