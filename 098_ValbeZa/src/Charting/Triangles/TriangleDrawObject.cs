/*
 * Stores a triangle drawing on a DrawObjectBase<ChartTriangle> as three vertices, each split into
 * BarsAgo, X and Y properties, together with a pen and a Color. It reports DrawType.Triangle.
 */
using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.Triangles
{
    internal class TriangleDrawObject : DrawObjectBase<ChartTriangle>, ITriangle, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.Triangle; }
        }

        public int BarsAgo1 { get; set; }

        public int BarsAgo2 { get; set; }

        public int BarsAgo3 { get; set; }

        public DateTime X1 { get; set; }

        public DateTime X2 { get; set; }

        public DateTime X3 { get; set; }

        public double Y1 { get; set; }

        public double Y2 { get; set; }

        public double Y3 { get; set; }

        /// <summary>
        /// Keeps the Pen reference it is given; nothing here copies or disposes it, and ToString
        /// below returns null whatever these values are.
        /// </summary>
        public Pen pen { get; set; }

        public Color Color { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
