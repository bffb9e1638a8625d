/*
 * Pairs an instrument with a time frame. In the shown bodies the constructor stores neither
 * argument and both properties return null. GetHashCode returns 0, Equals returns false and
 * ToString returns null.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public class InstTfPair
    {
        private readonly IInstrument instrument;
        private readonly ITimeFrame timeFrame;

        public InstTfPair(IInstrument instrument, ITimeFrame timeFrame)
        {
        }

        public IInstrument Instrument => default(IInstrument);

        public ITimeFrame TimeFrame => default(ITimeFrame);

        public override int GetHashCode()
        {
            return default(int);
        }

        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override string ToString()
        {
            return default(string);
        }
    }
}
