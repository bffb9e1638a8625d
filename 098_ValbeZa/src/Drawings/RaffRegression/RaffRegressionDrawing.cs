/*
 * Holds the state of a Raff regression chart object: two anchor points, each as a bar offset, a
 * time and a value, and a pen.
 */
using System;
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Drawing.Drawing2D;
using DrawingBase;

namespace Drawings.RaffRegression
{
    internal class RaffRegressionDrawing : DrawObjectBase<DRASALIA.ChartRaffRegression>, IRaffRegression, IDrawObject
    {
        #region overridden properties
        public override DrawType DrawType
        {
            get { return DrawType.RaffRegression; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// BarsAgo, X and Y with the same index describe one anchor, but these setters do not
        /// derive one from another, so changing one leaves the other two as they were.
        /// </summary>
        public int BarsAgo1 { get; set; }
        public int BarsAgo2 { get; set; }
        public DateTime X1 { get; set; }
        public DateTime X2 { get; set; }
        public double Y1 { get; set; }
        public double Y2 { get; set; }

        public Pen Pen { get; set; }
        #endregion

        #region Methods

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
