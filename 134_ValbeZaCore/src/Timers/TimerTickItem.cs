/*
 * Holds one timer subscription: the callback, its timeout and a state object that Invoke passes
 * back to the callback together with the service.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Core.Timers
{
    internal class TimerTickItem
    {
        public readonly int Timeout;
        public readonly TimerTickHandler Callback;
        public object State;

        public TimerTickItem(int timeout, TimerTickHandler callback, object state)
        {
            Timeout = timeout;
            Callback = callback;
            State = state;
        }

        public void Invoke(ITimerService service)
        {
            Callback(service, Timeout, State);
        }
    }
}
