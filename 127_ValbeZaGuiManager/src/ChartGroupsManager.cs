/*
 * Stateless implementation of IChartGroupsManager: neither lookup reads its arguments and each
 * returns null, so results have to be checked for null before use.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    internal sealed class ChartGroupsManager : IChartGroupsManager
    {
        #region IChartGroupsManager implementation

        public IList<TemplateTimeFrameInfo> GetTemplateTimeFrameInfo(TemplateItem template)
        {
             return null;
        }

        public IList<DatafeedHistoryRequest> GetHistoryRequestsFromTemplate(ICore core, IInstrument instrument,
            TemplateItem template)
        {
          return null;
        }

        #endregion IChartGroupsManager implementation
    }
}
