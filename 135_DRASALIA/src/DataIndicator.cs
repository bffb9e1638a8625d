/*
 * A DataChart derived from a source chart. Indicator gives 0 for every column and GetBounds gives
 * null. The last timestamp is the source's when one is set, and otherwise the time of its own last
 * bar.
 */
using System;

namespace DRASALIA
{
	public partial class DataIndicator:DataChart
	{
		private DataChart _source;
		public DataChart Source
		{
			get { return _source; }
			set { _source = value; }
		}
        public DataIndicator(DataChart source, DataChartBehavior behavior):base(behavior)
        {
            this._source = source;
        }
		public virtual double Indicator(int c)
		{
			return 0;
		}
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

		public override DateTime GetLastTimestamp()
		{
			if (_source == null)
				return Data.GetTime(Count - 1);
			return _source.GetLastTimestamp();
		}
	}
}
