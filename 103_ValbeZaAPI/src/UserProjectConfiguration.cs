using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace ValbeZa.API
{
    /// <summary>
    /// Serialized through XmlSerializer, which needs a public parameterless constructor and public
    /// read/write properties.
    /// </summary>
    [Serializable]
    public class UserProjectConfiguration
    {
        /// <summary>
        /// Stays null until it is set or deserialized, so callers must handle a null list.
        /// </summary>
        private List<string> _References;
        public List<string> References
        {
            get { return _References; }
            set { _References = value; }
        }

        /// <summary>
        /// Written as an XML attribute of the root element instead of a child element.
        /// </summary>
        private int _Version;
        [XmlAttribute()]
        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
    }
}
