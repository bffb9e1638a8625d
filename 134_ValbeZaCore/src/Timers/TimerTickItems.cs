/*
 * Keeps all handlers that share one interval and fires them from a single Windows Forms timer.
 * Handlers live in a dictionary keyed by callback, and OnTimerTick iterates a list copy of it.
 * Changes made while callbacks are running only flag a rebuild, which happens after the tick, so
 * the loop never sees its list change under it. A handler added or removed from inside a callback
 * takes effect from the next tick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Timers
{
    internal class TimerTickItems : IEnumerable<TimerTickItem>, IDisposable
    {
        private readonly ICore _core;
        private readonly ITimerService _service;
        private readonly int _timeout;
        /// <summary>
        /// Its Interval is the group's timeout; a Windows Forms timer rejects values of zero or
        /// less, so a zero timeout fails in the constructor.
        /// </summary>
        private readonly Timer _timer;

        private readonly Dictionary<TimerTickHandler, TimerTickItem> _itemsByCallback;
        /// <summary>
        /// Snapshot of the dictionary values that OnTimerTick and the enumerator walk; DoRebuild
        /// replaces it with a new list.
        /// </summary>
        private List<TimerTickItem> _items;

        private bool _needRebuild;
        private bool _invoking;

        public TimerTickItems(ICore core, ITimerService service, int timeout)
        {
            _core = core;
            _service = service;
            _timeout = timeout;
            _itemsByCallback = new Dictionary<TimerTickHandler, TimerTickItem>();

            _timer = new Timer();
            _timer.Interval = _timeout;
            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        public int Count
        {
            get { return _itemsByCallback.Count; }
        }

        public TimerTickItem GetByCallback(TimerTickHandler callback)
        {
            TimerTickItem item;
            _itemsByCallback.TryGetValue(callback, out item);
            return item;
        }

        public IEnumerator<TimerTickItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public TimerTickItem AddHandler(TimerTickHandler callback, object state)
        {
            var item = new TimerTickItem(_timeout, callback, state);
            // Dictionary.Add throws for a callback already in this group, so an equal delegate can
            // be registered only once per timeout.
            _itemsByCallback.Add(callback, item);
            _needRebuild = true;
            if(!_invoking)
                DoRebuild();
            return item;
        }

        public TimerTickItem RemoveHandler(TimerTickHandler callback)
        {
            TimerTickItem item;
            if(_itemsByCallback.TryGetValue(callback, out item))
            {
                _itemsByCallback.Remove(callback);
                _needRebuild = true;

                if(!_invoking)
                    DoRebuild();
            }
            return item;
        }

        public void RemoveAllHandler()
        {
            if(_itemsByCallback != null)
                _itemsByCallback.Clear();
            _items.Clear();
        }

        private void DoRebuild()
        {
            if(!_needRebuild)
                return;
            _needRebuild = false;
            _items = new List<TimerTickItem>(_itemsByCallback.Values);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            _invoking = true;
            try
            {
                // Callbacks run only while the core is not closing; the timer keeps ticking either way.
                if(!_core.ApplicationCloseToken.IsCancellationRequested)
                {
                    // An exception from one callback ends this loop, so the handlers after it in
                    // the list are skipped for this tick.
                    foreach(var item in _items)
                    {
                        item.Invoke(_service);
                    }
                }
            }
            catch(InvalidOperationException ex)
            {
                // Occurs on shutdown, "An invalid cross thread operation was detected and ignored"
                _core.Log?.InfoException(nameof(TimerTickItems), ex);
            }
            catch(Exception ex)
            {
                _core.Log?.InfoException(nameof(TimerTickItems), ex);
            }
            finally
            {
                // Cleared in finally so that an exception from a callback does not leave later
                // AddHandler and RemoveHandler calls deferring their rebuild.
                _invoking = false;
            }
            DoRebuild();
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
            _itemsByCallback.Clear();
        }
    }
}
