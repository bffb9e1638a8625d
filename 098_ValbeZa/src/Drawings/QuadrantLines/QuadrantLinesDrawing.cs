/*
 * Holds the state of a quadrant lines chart object: two anchors given only by bar offset and time,
 * with no value stored, plus a pen.
 */
using System;
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Drawing.Drawing2D;
using DrawingBase;

namespace Drawings.QuadrantLines
{
    internal class QuadrantLinesDrawing : DrawObjectBase<DRASALIA.ChartQuadrantLines>, IQuadrantLines, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.QuadrantLines; }
        }
        #endregion

        #region Properties

        public int BarsAgo1 { get; set; }
        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }
        public DateTime X2 { get; set; }

        public Pen Pen { get; set; }
        /// <summary>
        /// Explicit IQuadrantLines member forwarding to Pen, so the lower-case and upper-case names
        /// always refer to the same pen.
        /// </summary>
        Pen IQuadrantLines.pen { get => Pen; set => Pen = value; }

        #endregion
        #region Methods

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
