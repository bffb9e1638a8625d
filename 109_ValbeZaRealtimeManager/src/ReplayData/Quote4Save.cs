/*
 * Pairs a Level1 quote with its internal instrument id, giving the values for one insert into the
 * quotes table.
 */
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal class Quote4Save
    {
        public readonly Level1Quote Level1Quote;
        public readonly int InstId;

        public Quote4Save(Level1Quote level1Quote, int instId)
        {
            this.Level1Quote = level1Quote;
            this.InstId = instId;
        }
    }
}
