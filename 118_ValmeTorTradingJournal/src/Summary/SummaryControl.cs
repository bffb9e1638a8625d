using System;
using System.Collections.Generic;
using System.Threading;
using ValbeZa.Plugins;
using ValbeZa.UserControls;

namespace ValmeTor.TradingJournal.Summary
{
    /// <summary>
    /// Base of the journal's summary panels: each shows one view of the trades the journal
    /// window lists, and is given them again whenever the list changes.
    /// </summary>
    internal abstract class SummaryControl : AlroniaBaseUserControl
    {
        protected SummaryControl()
        {
        }

        protected SummaryControl(ICore core)
        {
            Core = core;
        }

        /// <summary>
        /// A panel whose updates run one at a time in the GUI section given: an update that finds the section
        /// held by another is skipped.
        /// </summary>
        protected SummaryControl(ICore core, CriticalSectionGui section)
            : this(core)
        {
            _section = SectionLocks[(int)section];
        }

        private static readonly object[] SectionLocks = { new object() };
        private readonly object _section;

        protected ICore Core { get; }

        /// <summary>
        /// Enters the panel's update section (waiting for it when asked) and gives what leaves it on Dispose;
        /// null when it is held and not waited for.
        /// </summary>
        protected IDisposable TryEnterUpdateSection(bool wait)
        {
            var section = _section ?? this;
            var entered = false;
            if (wait)
                Monitor.Enter(section, ref entered);
            else
                Monitor.TryEnter(section, ref entered);
            return entered ? new SectionExit(section) : null;
        }

        /// <summary>
        /// Creates the panel's window handle, so that it can be updated before it is first shown.
        /// </summary>
        protected void NativeCreateHandle()
        {
            CreateHandle();
        }

        private sealed class SectionExit : IDisposable
        {
            private object _section;

            public SectionExit(object section)
            {
                _section = section;
            }

            public void Dispose()
            {
                var section = Interlocked.Exchange(ref _section, null);
                if (section != null)
                    Monitor.Exit(section);
            }
        }

        /// <summary>
        /// Shows the trades given.
        /// </summary>
        public abstract void Update(IEnumerable<TradingJournalItem> data);
    }

    /// <summary>
    /// The GUI sections whose updates run one at a time.
    /// </summary>
    internal enum CriticalSectionGui
    {
        TradeCollection,
    }
}
