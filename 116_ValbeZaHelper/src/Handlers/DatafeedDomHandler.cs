using ValbeZa.Plugins;

namespace ValbeZa.Helper.Handlers
{
    /// <summary>
    /// A datafeed's depth-of-market state for one instrument: the instrument, the datafeed that
    /// fills it and how many price levels it keeps (the datafeeds of 041, 101 and 112 hold one per
    /// subscribed instrument beside its level 1 quote).
    /// </summary>
    public class DatafeedDomHandler
    {
        public DatafeedDomHandler()
        {
        }

        public DatafeedDomHandler(IInstrument instrument, string datafeedName, int depth)
        {
            Instrument = instrument;
            DatafeedName = datafeedName;
            Depth = depth;
        }

        public IInstrument Instrument { get; }

        public string DatafeedName { get; }

        public int Depth { get; }
    }
}
