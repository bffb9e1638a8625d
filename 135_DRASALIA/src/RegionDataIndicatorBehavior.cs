using System.Windows.Forms;

namespace DRASALIA
{
    public class RegionDataIndicatorBehavior : DataIndicatorBehavior
    {
        /// <summary>
        /// Shared instance, hiding the base Default when reached through this type.
        /// </summary>
        public static RegionDataIndicatorBehavior Default = new RegionDataIndicatorBehavior();
        /// <summary>
        /// Paints nothing.
        /// </summary>
        public override void Paint(DataChart data, ChartPanel pnl, PaintEventArgs e) {}
    }
}
