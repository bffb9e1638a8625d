using System.Collections.Generic;

namespace DRASALIA
{
    public abstract partial class ChartDrawingOne
    {
        /// <summary>
        /// The panel the drawing was last painted on.
        /// </summary>
        protected internal ChartPanel Panel;

        /// <summary>
        /// The drawing's anchor points, in chart time and price.
        /// </summary>
        protected readonly List<ProjectionPoint> Points = new List<ProjectionPoint>();

        protected void Invalidate()
        {
            Panel?.Invalidate();
        }
    }
}
