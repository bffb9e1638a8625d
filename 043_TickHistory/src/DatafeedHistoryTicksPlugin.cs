/*
 * Extends DatafeedPluginBase with one stored callback, exposed through a read-write property.
 */
using ValbeZa.Plugins;

internal class DatafeedHistoryTicksPlugin : DatafeedPluginBase
{
	private DatafeedHistoryTicksCallback historyTicksCallback;

	public DatafeedHistoryTicksCallback HistoryTicksCallback
	{
		get
		{
			return historyTicksCallback;
		}
		// Stores any assigned value as given, null included, without checks.
		set
		{
			historyTicksCallback = value;
		}
	}
}
