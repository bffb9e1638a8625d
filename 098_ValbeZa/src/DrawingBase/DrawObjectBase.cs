using System;
using ValbeZa.Plugins;

namespace DrawingBase
{
    /// <summary>
    /// A drawing that an indicator, strategy or plug-in puts on a chart through IChart.AddDrawing*: the IDrawObject
    /// it gets back. The chart keeps it under its id and tag; ChartObject is 135's object painted in the panel.
    /// </summary>
    public abstract class DrawObjectBase : IDrawObject
    {
        public int Id { get; internal set; }

        public string Tag { get; internal set; }

        public string Name { get { return Tag; } }

        public abstract DrawType DrawType { get; }

        [Obsolete("Do not use it because indicator can access to own drawings and this property always return false")]
        public bool UserDraw { get { return false; } }

        public bool IsAutoAdjustableScale { get; set; }

        public bool IsLocked { get; set; }

        public bool IsRemovable { get; set; } = true;

        public bool IsEditable { get; set; } = true;

        /// <summary>
        /// The indicator or strategy that drew it; null for a plug-in's drawing.
        /// </summary>
        public IIndicatorStrategy Owner { get; internal set; }

        /// <summary>
        /// The index of the chart panel it stands in (0: the price panel).
        /// </summary>
        public int Panel { get; internal set; }

        public abstract object ChartObject { get; }
    }

    /// <summary>
    /// A drawing of the given 135 chart object type.
    /// </summary>
    public abstract class DrawObjectBase<TChartObj> : DrawObjectBase where TChartObj : class
    {
        public TChartObj ChartObj { get; internal set; }

        public override object ChartObject { get { return ChartObj; } }
    }
}
