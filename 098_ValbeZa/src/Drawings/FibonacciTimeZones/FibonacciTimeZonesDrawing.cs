/*
 * Holds the state of a Fibonacci time zones chart object: two anchor points, each kept as a bar
 * offset, a time and a value, plus a pen and a flag for showing text. Only the draw type and the
 * name are defined here.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using DrawingBase;

namespace Drawings.FibonacciTimeZones
{
    internal class FibonacciTimeZonesDrawing : DrawObjectBase<DRASALIA.ChartFibonacciTimeZones>, IFibonacciTimeExtensions, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.FibonacciTimeZones; }
        }
        #endregion

        #region Properties

        public int BarsAgo1 { get; set; }
        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }
        public DateTime X2 { get; set; }

        public double Y1 { get; set; }
        public double Y2 { get; set; }

        public bool ShowString { get; set; }
        public Pen Pen { get; set; }

        #endregion
        #region Methods

        /// <summary>
        /// Yields the inherited Name, so string conversion shows the object's name rather than its
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
