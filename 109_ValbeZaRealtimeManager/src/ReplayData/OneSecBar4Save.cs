/*
 * Pairs a one-second bar with the internal instrument id it is stored under.
 */
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal class OneSecBar4Save
    {
        public readonly Bar Bar;
        public readonly int InstId;

        public OneSecBar4Save(Bar bar, int instId)
        {
            this.Bar = bar;
            this.InstId = instId;
        }
    }
}
