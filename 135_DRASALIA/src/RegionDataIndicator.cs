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
        /// Returns null, so callers must handle a missing point array.
        /// </summary>
        public Point[] GetPoints(DataChart border, ChartPanel pnl, bool isReverse, int xFrom, int xTo)
        {
            return null;
        }
    }
}
