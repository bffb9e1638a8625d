/*
 * Holds the state of a horizontal line chart object: one value, a pen and a label text, with a
 * second value fixed at zero.
 */
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Drawing.Drawing2D;
using DrawingBase;

namespace Drawings.HorizontalLine
{
    internal class HorizontalLineDrawing : DrawObjectBase<DRASALIA.ChartHorizontalLine>, IHorizontalLine, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.HorizontalLine; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The only position stored; there is no time or bar offset, so nothing in this object ties
        /// the line to a point on the time axis.
        /// </summary>
        public double Y { get; set; }

        //hoizontal lines do not show a Y2 value
        public double Y2
        {
            // Constant zero, read-only, whatever Y holds.
            get { return 0; }
        }

        public Pen Pen { get; set; }
        public string Label { get; set; }

        #endregion
        #region Methods

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
