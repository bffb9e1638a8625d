using System.IO;
using System.Xml;

namespace ValbeZa.Helper.XML
{
    /// <summary>
    /// An XML text reader that passes over the elements (with their content) that its subclass says to skip.
    /// </summary>
    public abstract class XmlTextReaderEx : XmlTextReader
    {
        protected XmlTextReaderEx()
        {
        }

        protected XmlTextReaderEx(TextReader input)
            : base(input)
        {
        }

        /// <summary>
        /// Whether the element the reader stands on is skipped.
        /// </summary>
        protected abstract bool IsSkipNode();

        public override bool Read()
        {
            if (!base.Read())
                return false;
            while (NodeType == XmlNodeType.Element && IsSkipNode())
            {
                Skip();
                if (EOF)
                    return false;
            }
            return true;
        }
    }
}
