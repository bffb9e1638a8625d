/*
 * Describes an XML layout for hotkey settings: a list of categories, each named by an attribute.
 * Each category holds repeated command elements, with the key as an element and the action id and
 * description as attributes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValbeZa.KeyboardManager
{
    [Serializable]
    public class CommandSettings
    {
        [XmlElement]
        public Keys HotKey { get; set; }
        [XmlAttribute]
        public int Action { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
    }

    [Serializable]
    public class CategoryHotKeysSettings
    {
        public CategoryHotKeysSettings() { }

        [XmlAttribute]
        public string Category { get; set; }

        [XmlElement]
        public List<CommandSettings> Commands { get; set; }
    }

    public class HotKeysSettings
    {
        public HotKeysSettings() { }

        [XmlElement]
        public List<CategoryHotKeysSettings> CategoryHotKeys { get; set; }
    }
}
