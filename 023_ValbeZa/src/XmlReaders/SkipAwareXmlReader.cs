/*
 * An XML text reader whose skip check answers true for every node.
 */
namespace XmlReaders
{
    internal class SkipAwareXmlReader : ValbeZa.Helper.XML.XmlTextReaderEx
    {
        protected override bool IsSkipNode()
        {
            return true;
        }
    }
}
