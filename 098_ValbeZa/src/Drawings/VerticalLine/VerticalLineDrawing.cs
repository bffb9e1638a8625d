using System;
using System.Drawing;
using ValbeZa.Plugins;
using DrawingBase;

namespace Drawings.VerticalLine
{
    /// <summary>
    /// Line down the whole panel at one time, with a pen and optional label.
    /// </summary>
    internal class VerticalLineDrawing : DrawObjectBase<DRASALIA.ChartVerticalLine>, IVerticalLine, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.VerticalLine; }
        }

        public int BarsAgo { get; set; }
        public DateTime X { get; set; }
        public Pen Pen { get; set; }
        public bool IsShowDateMarker { get; set; }
        public string Label { get; set; }
    }
}
