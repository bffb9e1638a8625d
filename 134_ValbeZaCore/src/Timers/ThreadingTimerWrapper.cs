/*
 * Holds a System.Threading.Timer created stopped, with the wrapper as its callback state; Change
 * arms or rearms it.
 */
namespace ValbeZa.Core.Timers
{
	internal class ThreadingTimerWrapper
	{
		public System.Threading.Timer Timer;

		public ThreadingTimerWrapper(System.Threading.TimerCallback callback)
		{
			Timer = new System.Threading.Timer(callback, this, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
		}

		public void Change(int dueTime, int period)
		{
			Timer.Change(dueTime, period);
		}
	}
}
