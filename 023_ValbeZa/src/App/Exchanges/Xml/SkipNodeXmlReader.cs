/*
 * XmlTextReaderEx whose IsSkipNode override returns true unconditionally, reporting every node as
 * skippable.
 */
using System;
using System.Xml;
using ValbeZa.Helper.XML;

namespace App.Exchanges.Xml
{
    internal class SkipNodeXmlReader : XmlTextReaderEx
    {
        protected override Boolean IsSkipNode()
        {
            return true;
        }
    }
}
