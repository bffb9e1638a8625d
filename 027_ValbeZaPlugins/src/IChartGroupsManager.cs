using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// This class manages the chart templates
    /// </summary>
    public interface IChartGroupsManager
    {
        /// <summary>
        /// Gets the information of template charts timeframes
        /// </summary>
        /// <param name="template">The template.</param>
        /// <returns>The list of <see cref="ValbeZa.Plugins.TemplateTimeFrameInfo">Template timeframe information instances</see>.</returns>
        System.Collections.Generic.IList<TemplateTimeFrameInfo> GetTemplateTimeFrameInfo(TemplateItem template);
        /// <summary>
        /// Gets the history requests(s) from specified template.
        /// </summary>
        /// <param name="core">An instance of current <see cref="ICore">core</see>.</param>
        /// <param name="instrument">Instrument to be used for chart requests.</param>
        /// <param name="template">The template.</param>
        /// <returns>The list of <see cref="ValbeZa.Plugins.DatafeedHistoryRequest">Datafeed history request(s)</see>.</returns>
        IList<DatafeedHistoryRequest> GetHistoryRequestsFromTemplate(ICore core, IInstrument instrument, TemplateItem template);
    }
}
