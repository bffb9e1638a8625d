/*
 * Timer service with default GUI and non-GUI timeouts in normal and fast variants; callbacks tick
 * once after a delay in milliseconds or repeatedly at a timeout, optionally with state.
 */
namespace ValbeZa.Plugins
{
	public interface ITimerService
	{
		int DefaultGuiNormalUpdateTimeout { get; }
		int DefaultGuiFastUpdateTimeout { get; }
		
		int DefaultNonGuiNormalUpdateTimeout { get; }
		int DefaultNonGuiFastUpdateTimeout { get; }

		void TickOnce(int delayMilliseconds, TimerTickHandler callback);
		void TickOnce(int delayMilliseconds, TimerTickHandler callback, object state);
		void StartTicking(int timeout, TimerTickHandler callback);
		void StartTicking(int timeout, TimerTickHandler callback, object state);
		/// <summary>
		/// StopTicking matches a callback either with its timeout or by callback alone.
		/// </summary>
		void StopTicking(int timeout, TimerTickHandler callback);
		void StopTicking(TimerTickHandler callback);
	}
}
