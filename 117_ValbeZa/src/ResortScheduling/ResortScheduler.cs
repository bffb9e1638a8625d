/*
 * Delays re-sorting of watch grid cells. Each scheduled cell style gets an entry due 1500 ms after
 * the call, and a timer with a 750 ms interval hands every due entry to the watch control's
 * Update, with a transparent color and the stored sort index and priority, then drops it.
 * Scheduling the same style again replaces its entry and pushes its deadline back. ShouldResort
 * reports whether a style is still waiting, and Dispose unhooks the timer and discards the waiting
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.WatchManager;

using Styling;

namespace ResortScheduling
{
    internal sealed class ResortScheduler : IDisposable
    {
        /// <summary>
        /// Holds one entry per style, because a later schedule overwrites an earlier one for the
        /// same key.
        /// </summary>
        private readonly Dictionary<ColumnCellStyle, ResortEntry> pendingResorts;
        private readonly WatchControl watchControl;
        private readonly AlroniaTimer timer;
        private readonly ICore core;

        private TimeSpan ResortCheckInterval { get {
                var interval = TimeSpan.FromMilliseconds(750.0); return interval; }}

        internal ResortScheduler(
            WatchControl watchControl,
            ICore core)
        {
            this.watchControl = watchControl;
            this.core = core;

            pendingResorts = new Dictionary<ColumnCellStyle, ResortEntry>();
            timer = new AlroniaTimer();
            timer.Immediate = true;
            timer.Interval = (int)ResortCheckInterval.TotalMilliseconds;
            timer.Elapsed += OnTimerElapsed;

            timer.Start();
        }

        private void OnTimerElapsed(object sender, EventArgs e)
        {
            var dateTimeNow = DateTime.Now;
            // Due keys are gathered first and removed afterwards, because removing from a
            // Dictionary while enumerating it throws InvalidOperationException.
            var remove = new List<ColumnCellStyle>();

            foreach (var item in pendingResorts)
            {
                // Example: an entry scheduled at 10:00:00.000 is due at 10:00:01.500. A tick at
                // 10:00:01.250 skips it and a tick at 10:00:02.000 flushes it, so the delay can
                // exceed 1500 ms by up to one interval.
                if (item.Value.GetTimestamp() <= dateTimeNow)
                {
                    remove.Add(item.Key);
                }
            }

            if (remove.Count == 0)
                return;

            foreach (var item in remove)
            {
                if (pendingResorts.TryGetValue(item, out var state))
                {
                    // The entry is removed before Update is called, so ShouldResort already
                    // reports false for this style while Update runs.
                    pendingResorts.Remove(item);
                    watchControl.Update(item.Row, item.ColumnIndex, Color.Transparent, false, state.GetSortIndex(), state.GetPriority());
                }
            }
        }

        internal bool ShouldResort(ColumnCellStyle style) => pendingResorts.ContainsKey(style);
        public void ScheduleResort(ColumnCellStyle style, Int32 sortIndex, Int32 priority)
        {
            timer.Stop();
            // Assigning through the indexer replaces any waiting entry, so repeated calls keep
            // moving the deadline to 1500 ms after the latest call.
            pendingResorts[style] = new ResortEntry(DateTime.Now.AddMilliseconds(1500.0), sortIndex, priority);
            timer.Start();
        }

        #region IDisposable Support
        /// <summary>
        /// Dispose the Interface
        /// </summary>
        public void Dispose()
        {
            if (timer.IsRunning)
                timer.Stop();

            // The handler is detached before the timer is disposed, so no further tick reaches
            // this instance.
            timer.Elapsed -= OnTimerElapsed;
            timer.Dispose();

            pendingResorts.Clear();
        }
        #endregion

        /// <summary>
        /// Immutable value that carries the due time and the sort arguments later passed to Update.
        /// </summary>
        private struct ResortEntry
        {
            private readonly DateTime timestamp;
            private readonly int sortIndex;
            private readonly int priority;

            public ResortEntry(DateTime timestamp, int sortIndex, int priority)
            {
                this.timestamp = timestamp;
                this.sortIndex = sortIndex;
                this.priority = priority;
            }

            internal DateTime GetTimestamp() => timestamp;

            internal int GetSortIndex() => sortIndex;

            internal int GetPriority() => priority;
        }
    }
}
