/*
 * Stores a single-anchor square drawing (BarsAgo, X, Y and Color) on a DrawObjectBase<ChartSquare>
 * and reports DrawType.Square. Its properties are independent and unchecked.
 */
using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.Squares
{
    internal class SquareDrawObject : DrawObjectBase<ChartSquare>, ISquare, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.Square; }
        }

        public int BarsAgo { get; set; }

        public DateTime X { get; set; }

        public double Y { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// Returns null for every instance.
        /// </summary>
        public override string ToString()
        {
            return null;
        }
    }
}
