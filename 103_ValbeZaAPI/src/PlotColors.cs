using System.Drawing;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Read-only indexed view of an indicator's colours, one entry per plot.
    /// </summary>
    internal class PlotColors : IATSimpleCollection<IATColors>
    {
        private readonly IndicatorBase _indicator;

        public PlotColors(IndicatorBase indicator)
        {

        }
        public int Count
        {
            get
            {
                // With a count of zero, a loop from 0 to Count never reads the indexer.
                return 0;
            }
        }
        public IATColors this[int index]
        {
            get
            {
                // Returns null for any index, with no range check.
                return null;
            }
        }
    
        private class IndicatorColors : IATColors
        {
            private readonly IndicatorBase _parent;
            private readonly int _plotIndex;

            public IndicatorColors(IndicatorBase indicator, int pth)
            {
                
            }

            public int Count
            {
                get
                {
                    return 0;
                }
            }

            public Color this[int index]
            {
                get
                {
                    // The getter gives White for any index, and the setter ignores the assigned
                    // colour.
                    return Color.White;
                }
                set
                {
                    
                }
            }

            /// <summary>
            /// Has no effect, like the indexer setter.
            /// </summary>
            public void Set(int i, Color color)
            {
                
            }
        }
    }
}
