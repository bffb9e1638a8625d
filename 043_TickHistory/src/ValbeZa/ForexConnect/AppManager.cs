using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.ForexConnect;

/// <summary>
/// The ForexConnect managers this assembly has created (each registers itself when it is constructed).
/// </summary>
internal static class AppManager
{
	private static readonly List<IDatafeedManager> managers = new List<IDatafeedManager>();

	public static void RegisterNewDatafeedManager(IDatafeedManager manager)
	{
		lock (managers)
			managers.Add(manager);
	}
}
