using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups
{
    /// <summary>
    /// A chart of a group as the group creates it: the history request it shows and the template
    /// applied to it. Panel is the chart once the group has created it.
    /// </summary>
    public class ChartItem
    {
        public DatafeedHistoryRequest Request { get; set; }
        public TemplateItem Template { get; set; }
        public IChart Panel { get; set; }

        public ChartItem()
        {
        }

        public ChartItem(DatafeedHistoryRequest request, TemplateItem template = null)
        {
            Request = request;
            Template = template;
        }
    }
}
