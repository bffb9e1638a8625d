using System;
using ValbeZa.Plugins;

namespace ValbeZa.WatchManager
{
    public partial class WatchControl : AlroniaBaseUserControl, IWatchComponent, IWorkspaceItem, IControl, IDisposable, ITemplatable, IApiCalculationManager, IColumnSettings, IInstrumentConnector
    {
    }
}
