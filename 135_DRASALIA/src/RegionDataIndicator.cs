using System.Drawing;

namespace DRASALIA
{
    public partial class RegionDataIndicator : DataIndicator
    {
        /// <summary>
        /// Second series, used with the first source to bound a filled region.
        /// </summary>
        private DataChart _source2;
        public DataChart Source2
        {
            get { return _source2; }
            set { _source2 = value; }
        }

        /// <summary>
        /// The border's points on the panel from column xFrom to xTo (backwards when reversed); null when one of
        /// them has no value (before the border's first value, or past its last bar), so callers must handle a
        /// missing point array.
        /// </summary>
        public Point[] GetPoints(DataChart border, ChartPanel pnl, bool isReverse, int xFrom, int xTo)
        {
            if (xFrom < 0 || xTo >= border.Count)
                return null;
            var points = new Point[xTo - xFrom + 1];
            for (int c = xFrom; c <= xTo; c++)
            {
                double value = border.Get(c).Value;
                if (double.IsNaN(value))
                    return null;
                points[isReverse ? xTo - c : c - xFrom] = new Point((int)pnl.master.Projection.CoordForValue(c), Geometry.GetYByPrice(pnl, value));
            }
            return points;
        }
    }
}
