/*
 * Why a reload ran: manually, on schedule, or after a system clock change.
 */
namespace ValbeZa.Plugins
{
	public enum ReloadReason
	{
		ManualReload,
		ScheduledReload,
		SystemTimeChanged
	}
}
