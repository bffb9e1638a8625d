namespace ValbeZa.Core.Timers
{
	/// <summary>
	/// Holds a threading timer by reference so the field can be set after the wrapper is shared.
	/// </summary>
	internal class ThreadingTimerWrapper
	{
		public System.Threading.Timer Timer;
	}
}
