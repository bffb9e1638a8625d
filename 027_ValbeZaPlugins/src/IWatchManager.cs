/*
 * Plugin that creates watch components of a given type from an instruments list, optionally with a
 * template and history requests, and lists the analysers.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public interface IWatchManager : IPlugin
	{
		IWatchComponent CreateWatchComponent(WatchComponentType type, IInstrumentsList instrumentsList,
            string template = null, List<DatafeedHistoryRequest> requests = null);

        IList<IWatchComponent> Analysers { get; }

		IEnumerable<string> GetInstrumentsListsFromState(WorkspaceItemState state);
	}
}
