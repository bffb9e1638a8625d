/*
 * XML reader whose skip test answers true for every node.
 */
using System.Runtime.CompilerServices;

namespace XmlReaders
{
    internal class SkipAllXmlReader : ValbeZa.Helper.XML.XmlTextReaderEx
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsSkipNode()
        {
            // No node type or content is examined.
            return true;
        }
    }
}
