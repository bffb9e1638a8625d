/*
 * Carries a chart label's anchor, text and styling as auto-properties on a
 * DrawObjectBase<ChartLabel>. The setters only store values, so BarsAgo, X and Y are kept
 * separately, and changing one does not recompute the others.
 */
using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Charting.Labels
{
    /// <summary>
    /// The label reports the text drawing kind, not a label kind.
    /// </summary>
    internal class LabelDrawObject : DrawObjectBase<ChartLabel>, IText, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.TextObject; }
        }

        public int BarsAgo { get; set; }

        public DateTime X { get; set; }

        public double Y { get; set; }

        /// <summary>
        /// This is an explicit interface implementation, so the text can be read or set only
        /// through an IText reference, not through a LabelDrawObject variable.
        /// </summary>
        string IText.Text { get; set; }

        public Pen Outline { get; set; }

        public Font Font { get; set; }

        public Color FillColor { get; set; }

        public Color TextColor { get; set; }

        public StringAlignment Alignment { get; set; }

        public HorizontalAlignment HorizontalAlign { get; set; }

        public VerticalAlignment VerticalAlign { get; set; }

        public int YpixelOffset { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
