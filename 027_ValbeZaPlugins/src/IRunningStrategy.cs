/*
 * One running IStrategy: an integer id, start time, background and disposed flags, and events for
 * order warnings and display name changes.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface IRunningStrategy
	{
		int Id { get; }
		DateTime StartDateTime { get; }

		IStrategy Strategy { get; }

		bool BackgroundRunning { get; }
		bool Disposed { get; }

		event EventHandler<OrderEventArgs> OrderWarning;
		event EventHandler DisplayNameChanged;
	}
}
