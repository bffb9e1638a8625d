/*
 * Holds the state of a Fibonacci projections chart object: three anchor points, each stored three
 * ways as a bar offset, a time and a value, plus a pen and a flag for showing text. Only the fixed
 * draw type and the name are defined here; the rest is inherited from DrawObjectBase.
 */
using System;
using System.Drawing;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System.Drawing.Drawing2D;
using DrawingBase;

namespace Drawings.FibonacciProjections
{
    internal class FibonacciProjectionsDrawing : DrawObjectBase<DRASALIA.ChartFibonacciProjections>, IFibonacciProjections, IFibonacciExtensions, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.FibonacciProjections; }
        }
        #endregion

        #region Properties

        public int BarsAgo1 { get; set; }
        public int BarsAgo2 { get; set; }
        public int BarsAgo3 { get; set; }

        public DateTime X1 { get; set; }
        public DateTime X2 { get; set; }
        public DateTime X3 { get; set; }

        public double Y1 { get; set; }
        public double Y2 { get; set; }
        public double Y3 { get; set; }

        public Pen Pen { get; set; }
        /// <summary>
        /// Explicit IFibonacciExtensions member that reads and writes Pen, so both names always
        /// share one pen object.
        /// </summary>
        Pen IFibonacciExtensions.pen { get => Pen; set => Pen = value; }
        public bool ShowString { get; set; }

        #endregion
        #region Methods

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
