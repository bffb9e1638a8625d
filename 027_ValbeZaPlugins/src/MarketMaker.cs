
/*
 * One market maker's name with its latest ask and bid level 2 updates.
 */
namespace ValbeZa.Plugins
{
    public class MarketMaker
    {
        public DatafeedLevel2Update Ask;
        public DatafeedLevel2Update Bid;
        public string MarketMakerName;

        public MarketMaker(string marketMakerName)
        {
            MarketMakerName = marketMakerName;
        }

        /// <summary>
        /// Each side gets its own new DatafeedLevel2Update and a null side stays null, so edits to
        /// the copy leave the source alone.
        /// </summary>
        public MarketMaker(MarketMaker other)
        {
            MarketMakerName = other.MarketMakerName;
            Ask = other.Ask != null ? new DatafeedLevel2Update(other.Ask) : null;
            Bid = other.Bid != null ? new DatafeedLevel2Update(other.Bid) : null;
        }
    }
}
