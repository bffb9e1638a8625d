/*
 * Holds the state of a Gann fan chart object: two anchor points, each as a bar offset, a time and
 * a value, and one colour.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using DrawingBase;

namespace Drawings.GannFan
{
    internal class GannFanDrawing : DrawObjectBase<DRASALIA.ChartGannFan>, IGannFan, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.GannFan; }
        }
        #endregion

        #region Properties

        public int BarsAgo1 { get; set; }
        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }

        public double Y1 { get; set; }

        public DateTime X2 { get; set; }

        public double Y2 { get; set; }

        /// <summary>
        /// A Color, unlike the other drawings here, which keep a Pen, so width and dash style are
        /// not part of this object's state.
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
