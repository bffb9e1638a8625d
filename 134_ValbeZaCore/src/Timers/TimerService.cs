/*
 * Lets callers run callbacks once after a delay or repeatedly at a fixed interval. Repeating
 * callbacks are grouped by interval in a dictionary, and each group owns one Windows Forms timer,
 * so all callers asking for 100 ms share one timer. StartTicking creates the group on first use,
 * and StopTicking removes the handler from it. One-shot calls use a separate timer and bypass the
 * groups. Dispose stops every group's timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Timers
{
    internal class TimerService : ITimerService, IDisposable
    {
        private readonly ICore _core;
        /// <summary>
        /// Keyed by interval in milliseconds; every access goes through lock(_items).
        /// </summary>
        private readonly Dictionary<int, TimerTickItems> _items;

        public TimerService(ICore core)
        {
            _core = core;
            _items = new Dictionary<int, TimerTickItems>();
        }
        #region ITimerService Members

        /// <summary>
        /// A window refreshes its views at this pace (a Windows Forms timer needs more than 0 ms); the fast
        /// pace is half of it, and both are slower than the non-GUI ones.
        /// </summary>
        public int DefaultGuiNormalUpdateTimeout
        {
            get { return 500; }
        }

        public int DefaultGuiFastUpdateTimeout
        {
            get { return 250; }
        }

        public int DefaultNonGuiNormalUpdateTimeout
        {
            get { return 100; }
        }

        public int DefaultNonGuiFastUpdateTimeout
        {
            get { return 50; }
        }

        public void TickOnce(int delayMilliseconds, TimerTickHandler callback)
        {
            TickOnce(delayMilliseconds, callback, null);
        }

        public void TickOnce(int delayMilliseconds, TimerTickHandler callback, object state)
        {
            var timer = new ThreadingTimerWrapper(x =>
            {
                // The MethodInvoker is called directly, so the callback runs on the thread the
                // wrapper fires on and is not marshalled to the UI thread.
                var action = new MethodInvoker(() => callback(this, delayMilliseconds, state));
                action.Invoke();
            });
            // A period of Timeout.Infinite asks for a single firing after delayMilliseconds, with
            // no repeat.
            timer.Change(delayMilliseconds, Timeout.Infinite);
        }

        public void StartTicking(int milliseconds, TimerTickHandler callback)
        {
            StartTicking(milliseconds, callback, null);
        }

        public void StartTicking(int timeout, TimerTickHandler callback, object state)
        {
            lock(_items)
            {
                TimerTickItems items;
                // The group's Windows Forms timer starts in its constructor and raises Tick on the
                // thread that created it, so the first caller for a given timeout decides which
                // thread that group's callbacks run on.
                if(!_items.TryGetValue(timeout, out items))
                {
                    items = new TimerTickItems(_core, this, timeout);
                    _items.Add(timeout, items);
                }
                items.AddHandler(callback, state);
            }
        }

        public void StopTicking(int timeout, TimerTickHandler callback)
        {
            lock(_items)
            {
                TimerTickItems items;
                if(_items.TryGetValue(timeout, out items))
                {
                    items.RemoveHandler(callback);
                }
            }
        }

        /// <summary>
        /// Removes the callback from every timeout group it was registered under.
        /// </summary>
        public void StopTicking(TimerTickHandler callback)
        {
            lock(_items)
            {
                var pairs = _items.Where(pair => pair.Value.GetByCallback(callback) != null)
                                  .ToList();
                foreach(var pair in pairs)
                {
                    pair.Value.RemoveHandler(callback);
                }
            }
        }

        public void Dispose()
        {
            lock(_items)
            {
                foreach(var value in _items.Values)
                    value.Dispose();
                _items.Clear();
            }
        }
        #endregion
    }
}
