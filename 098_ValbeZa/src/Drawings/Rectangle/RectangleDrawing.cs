/*
 * Holds the state of a rectangle chart object: two anchor points, each as a bar offset, a time and
 * a value, and both a pen and a colour, the only drawing here that keeps both.
 */
using System;
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using DrawingBase;

using System.Drawing.Drawing2D;

namespace Drawings.Rectangle
{
    internal class RectangleDrawing : DrawObjectBase<DRASALIA.ChartRectangle>, IRectangle, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.Rectangle; }
        }
        #endregion

        #region Properties

        public int BarsAgo1 { get; set; }
        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }
        public DateTime X2 { get; set; }

        public double Y1 { get; set; }
        public double Y2 { get; set; }

        public Pen Pen { get; set; }
        /// <summary>
        /// Stored apart from Pen, so its value need not match the pen's colour; nothing in this
        /// class links the two.
        /// </summary>
        public Color Color { get; set; }

        #endregion
        #region Methods

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
