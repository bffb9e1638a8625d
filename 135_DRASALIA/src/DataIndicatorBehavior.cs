/*
 * A chart behaviour whose Paint draws nothing; Default is one shared instance.
 */
using System.Windows.Forms;

namespace DRASALIA
{
    public class DataIndicatorBehavior : DataChartBehavior
    {
        public static DataIndicatorBehavior Default = new DataIndicatorBehavior();

        public override void Paint(DataChart data, ChartPanel pnl, PaintEventArgs e) {}
    }
}
