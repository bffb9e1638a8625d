using System;

namespace DRASALIA.Tags
{
    /// <summary>
    /// How a data chart's tick values are read: the visible data only, and normalised volume.
    /// </summary>
    public class DataChartTag : Tag
    {
        public bool VisibleDataOnly;
        public bool NormalizeVolume;
        public double VolumeNormalizationRatio = 1;
    }

    /// <summary>
    /// Projects columns by the bars' tick values over a period.
    /// </summary>
    public class ProjectionTag : Tag
    {
        public long Period = 1;
        public double ProjectionValue;
    }

    /// <summary>
    /// A panel's back colours when selected and not.
    /// </summary>
    public class PanelTag : Tag
    {
        public bool StaticBackColors;
        public bool StaticBackColorSelected;
        public bool StaticBackColorDeselected;
        public System.Drawing.Color BackColor = System.Drawing.Color.White;
        public System.Drawing.Color BackColorSelected = System.Drawing.Color.White;
        public System.Drawing.Color BackColorDeselected = System.Drawing.Color.White;
    }

    public class IndicatorTagOptions
    {
        public bool ShowInvisibleData = true;
    }

    /// <summary>
    /// An indicator series' options; it is told of each bar it does not show.
    /// </summary>
    public class IndicatorTag : Tag
    {
        public IndicatorTagOptions Options = new IndicatorTagOptions();
        public int InvisibleBars;

        public virtual void ProcessInvisibleBar(TickBar bar)
        {
            InvisibleBars++;
        }
    }

    /// <summary>
    /// A drawing's style, found by its Id among the drawing's tags.
    /// </summary>
    public class DrawingStyleTag : Tag
    {
        public string Id;
    }

    /// <summary>
    /// The standard candle appearance drawn as bars.
    /// </summary>
    public class TagCandleAppearanceBarStandard : TagCandleAppearance
    {
    }

    public partial class TagTickAppearance
    {
        protected TagCandleAppearance m_apperance;
    }

    public partial class FibonacciTag
    {
        /// <summary>
        /// Most points the drawing keeps for its base coordinates.
        /// </summary>
        public int MaximumPoints = 2;
    }

    public partial class ChartPanelDescriptionAppearanceTag
    {
        /// <summary>
        /// Raised when a setting the dependent tags copy has changed.
        /// </summary>
        public event EventHandler ChildrenUpdating;

        protected void NoninheritableChildrenUpdating()
        {
            ChildrenUpdating?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Volume of a bar as the chart reads it.
    /// </summary>
    public static class TargetBar
    {
        public static double Volume(TickBar bar)
        {
            return bar.Gross;
        }
    }
}
