using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Bars loaded for a data series, oldest first.
    /// </summary>
    public class BarsList : List<Bar>
    {
        public BarsList()
        {
        }

        public BarsList(IEnumerable<Bar> bars) : base(bars)
        {
        }
    }
}
