/*
 * Models hot keys for XML serialization: the wrapper writes its list as an XML array, and each
 * entry stores its category, action and key combination as attributes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValbeZa.Core.Packages
{
    public sealed class ExportedHotKeys
    {
        #region Properties

        private List<ExportedHotKey> _hotKeys;
        [XmlArray]
        public List<ExportedHotKey> HotKeys { get => _hotKeys; set => _hotKeys = value; }

        #endregion
    }

    public sealed class ExportedHotKey
    {
        #region Properties

        private string _category;
        [XmlAttribute]
        public string Category { get => _category; set => _category = value; }

        private string _action;
        [XmlAttribute]
        public string Action { get => _action; set => _action = value; }

        /// <summary>
        /// Keys is a flags enum, so a combination such as Ctrl+S is stored as a single value.
        /// </summary>
        private Keys _keys;
        [XmlAttribute]
        public Keys Keys { get => _keys; set => _keys = value; }

        #endregion
    }
}
