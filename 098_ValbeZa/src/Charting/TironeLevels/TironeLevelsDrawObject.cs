/*
 * Stores a two-point drawing on a DrawObjectBase<ChartTironeLevels> and reports
 * DrawType.TironeLevels. Each point has only BarsAgo and X values, because no Y properties are
 * declared.
 */
using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.TironeLevels
{
    internal class TironeLevelsDrawObject : DrawObjectBase<ChartTironeLevels>, ITironeLevels, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.TironeLevels; }
        }

        public int BarsAgo1 { get; set; }

        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }

        public DateTime X2 { get; set; }

        /// <summary>
        /// Holds the Pen reference as given; it is not copied or disposed here.
        /// </summary>
        public Pen pen { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
