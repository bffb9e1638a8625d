using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public partial class Instrument
    {
        /// <summary>
        /// The last of the bars, or null when there are none.
        /// </summary>
        public static IBar GetLastBar(IList<Bar> bars)
        {
            return bars == null || bars.Count == 0 ? null : bars[bars.Count - 1];
        }
    }
}
