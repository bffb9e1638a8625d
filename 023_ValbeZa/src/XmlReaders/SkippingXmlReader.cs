using System;
using ValbeZa.Helper.XML;

namespace XmlReaders
{
    /// <summary>
    /// XmlTextReaderEx that treats every node as one to skip.
    /// </summary>
    internal class SkippingXmlReader : XmlTextReaderEx
    {
        /// <summary>
        /// Returning true marks every node as one to skip.
        /// </summary>
        protected override Boolean IsSkipNode() { return true; }
    }
}
