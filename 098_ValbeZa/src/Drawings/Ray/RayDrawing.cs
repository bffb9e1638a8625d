/*
 * Holds the state of a ray chart object: two anchor points, each kept as a bar offset, a time and
 * a value, and the pen used for the line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using DrawingBase;

namespace Drawings.Ray
{
    internal class RayDrawing : DrawObjectBase<DRASALIA.ChartRay>, IRay, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.Ray; }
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

        #endregion
        #region Methods

        /// <summary>
        /// Returns the inherited Name, so string conversion shows the object's given name instead
        /// of the class name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
