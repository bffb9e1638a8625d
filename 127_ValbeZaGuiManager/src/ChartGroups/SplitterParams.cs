using ValbeZa.Controls.Splitter;

namespace ValbeZa.GuiManager.ChartGroups
{
    /// <summary>
    /// How a group lays its charts out: the split type and the first splitter's distance in
    /// percent of the group's width or height (with IsSimetric, every chart gets the same share).
    /// </summary>
    public class SplitterParams
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public SplitTypes SpType { get; set; }
        public double Spliter1Distanse { get; set; }
        public bool IsSimetric { get; set; }
    }
}
