using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups
{
    /// <summary>
    /// The template of a list of charts: its layout, and for each chart what it asks for (time frame,
    /// bar count, the symbol it showed) and its chart template.
    /// </summary>
    public class ListOfChartsTemplateItem : TemplateItem
    {
        public SplitterTemplateParams Splitter { get; set; }

        public List<ListOfChartsWorkspaceItemState.ChartState> Charts { get; set; } = new List<ListOfChartsWorkspaceItemState.ChartState>();

        /// <summary>
        /// The chart template of each chart, in the order of Charts.
        /// </summary>
        public List<TemplateItem> ChartTemplates { get; set; } = new List<TemplateItem>();

        public override object Clone()
        {
            var copy = (ListOfChartsTemplateItem)MemberwiseClone();
            copy.Splitter = Splitter == null ? null : new SplitterTemplateParams(Splitter);
            copy.Charts = Charts.ToList();
            copy.ChartTemplates = ChartTemplates.Select(t => t?.Clone() as TemplateItem).ToList();
            return copy;
        }
    }
}
