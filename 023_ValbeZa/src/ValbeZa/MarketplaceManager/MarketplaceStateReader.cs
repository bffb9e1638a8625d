/*
 * Extends XmlTextReaderEx so that its IsSkipNode override returns true on every call.
 */
namespace ValbeZa.MarketplaceManager
{
    using ValbeZa.Helper.XML;

    internal class MarketplaceStateReader : XmlTextReaderEx
    {
        #region Override Methods
        protected override bool IsSkipNode() => true;
        #endregion
    }
}
