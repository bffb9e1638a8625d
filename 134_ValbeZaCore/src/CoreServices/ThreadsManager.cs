using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// Periodic jobs by name on the core's timer service; registering a name again replaces its interval.
    /// </summary>
    internal sealed class ThreadsManager : IThreadsManager
    {
        private readonly ITimerService _timerService;
        private readonly Dictionary<string, int> _intervals = new Dictionary<string, int>();

        public ThreadsManager(ITimerService timerService)
        {
            _timerService = timerService;
        }

        public void Register(string name, int interval, TimerTickHandler handler, bool runNow)
        {
            int previous;
            if (_intervals.TryGetValue(name, out previous))
                _timerService.StopTicking(previous, handler);
            _intervals[name] = interval;
            _timerService.StartTicking(interval, handler);
            if (runNow)
                handler(_timerService, interval, null);
        }

        public void UnRegister(string name, TimerTickHandler handler)
        {
            int interval;
            if (!_intervals.TryGetValue(name, out interval))
                return;
            _intervals.Remove(name);
            _timerService.StopTicking(interval, handler);
        }
    }
}
