/*
 * Stores the settings of a fixed-position text drawing as plain auto-properties on a
 * DrawObjectBase<DockedChartText> and reports DrawType.TextFixed. Nothing checks or derives
 * values.
 */
using ChartDocking;
using ValbeZa.Plugins;
using DrawingBase;
using System.Drawing;

namespace Charting.FixedText
{
    internal class FixedTextDrawObject : DrawObjectBase<DockedChartText>, ITextFixed, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.TextFixed; }
        }

        public TextPosition Position { get; set; }

        public string SText { get; set; }

        public Pen Pen { get; set; }

        public Font Font { get; set; }

        public Color Color { get; set; }

        public Color TextColor { get; set; }

        /// <summary>
        /// Returns null for every instance, whatever the properties hold.
        /// </summary>
        public override string ToString()
        {
            return null;
        }
    }
}
