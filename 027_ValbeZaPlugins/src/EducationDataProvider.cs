/*
 * Classes that XmlSerializer maps to and from an education document of hints. Under the root
 * element education, each entry becomes a HintItem with an id attribute, menu text and content.
 * The content holds text, a list of URIs, and width and height attributes that read as 0 when
 * absent.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class HintItem
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlElement("menu")]
        public HintMenu Menu { get; set; }
        [XmlElement("content")]
        public HintContent Content { get; set; }
        /// <summary>
        /// The nested hints are a whole HintsRoot read from an elements element, not education, so
        /// entries form a tree of any depth.
        /// </summary>
        [XmlElement("elements")]
        public HintsRoot HintItems { get; set; }

        public void Validate()
        {
        }
    }

    public class HintContent
    {
        [XmlElement("text")]
        public string Text { get; set; }

        [XmlElement("uris")]
        public HintUris Uris { get; set; }
        [XmlAttribute("width")]
        public int Width { get; set; }
        [XmlAttribute("height")]
        public int Height { get; set; }

        public void Validate()
        {
        }
    }

    public class HintUris
    {
        /// <summary>
        /// XmlElement on a list, with no XmlArray, reads each uri element directly under uris, with
        /// no wrapper element between them.
        /// </summary>
        [XmlElement("uri")]
        public System.Collections.Generic.List<string> Collection { get; set; }

        public void Validate()
        {
        }
    }

    public class HintMenu
    {
        [XmlElement("text")]
        public string Text { get; set; }

        public void Validate()
        {
        }
    }

    [Serializable]
    [XmlRoot("education")]
    public class HintsRoot
    {
        [XmlElement("entry")]
        public System.Collections.Generic.List<HintItem> Entries { get; set; }

        public void Validate()
        {
        }
    }

}
