using System;
using ValbeZa.Plugins;

namespace ValbeZa.WatchManager
{
    public partial class WatchControl : AgenaBaseUserControl, IWatchComponent, IWorkspaceItem, IControl, IDisposable, ITemplatable, IApiCalculationManager, IColumnSettings, IInstrumentConnector
    {
    }
}
