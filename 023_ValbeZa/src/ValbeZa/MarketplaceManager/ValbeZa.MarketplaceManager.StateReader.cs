using ValbeZa.Helper.XML;

namespace ValbeZa.MarketplaceManager
{
    class MarketplaceStateReader : XmlTextReaderEx
    {
        /// <summary>
        /// Returning true marks every node as one to skip, whatever it holds.
        /// </summary>
        protected override bool IsSkipNode()
        {
            return true;
        }
    }
}
