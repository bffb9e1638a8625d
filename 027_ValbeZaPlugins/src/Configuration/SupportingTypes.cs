/*
 * Serializable shapes for the ad configuration. AdsConfiguration gathers one AdConfiguration for
 * each repeated Ad element. Each AdConfiguration carries several things as XML attributes: display
 * flags, holder names, duration, image file and preferred width. Its text, colour, target and
 * resource links, and version bounds are child elements instead. All values are stored as read, so
 * durations and version strings stay unparsed text here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Plugins.Configuration
{
    [Serializable]
    public class AdsConfiguration
    {
        private List<AdConfiguration> _ads;
        
        /// <summary>
        /// Ad elements sit directly under the parent element with no wrapping list element.
        /// </summary>
        [XmlElement("Ad")]
        public List<AdConfiguration> Ads {
            get {
                return _ads;
            }
            set {
                _ads = value;
            }
        }
    }

    [Serializable]
    public class AdConfiguration
    {
        private bool _enabled;

        private bool _showInPayedVersion;

        private bool _imageOnly;

        private List<string> _holders;

        private List<string> _holdersV2;

        private string _duration;

        private string _text;

        private Color _textColor;

        private string _targetUri;

        private string _resourceUri;

        private string _minimumVersion;

        private string _maximumVersion;

        private int _preferredWidth;

        /// <summary>
        /// The attribute names Enabled and ShowInPayedVersion come from the property names, and
        /// each reads as false when it is absent.
        /// </summary>
        [XmlAttribute]
        public bool Enabled
        {
            get {
                return _enabled;
            }
            set {
                _enabled = value;
                }
        }

        [XmlAttribute]
        public bool ShowInPayedVersion
        {
            get {
                    return _showInPayedVersion;
            }
            set {
                _showInPayedVersion = value;
                }
        }

        /// <summary>
        /// The ad's image file on this machine.
        /// </summary>
        [XmlAttribute]
        public string File { get; set; }

        [XmlAttribute]
        public bool ImageOnly
        {
            get {
                return _imageOnly; }
            set {
                _imageOnly = value;
                }
        }

        /// <summary>
        /// This property reads the Holders attribute, while the property named Holders reads
        /// HoldersV2. A list of strings bound to an attribute is written as one
        /// whitespace-separated value, so Holders="top side" gives ["top", "side"] and a single
        /// holder name cannot contain a space.
        /// </summary>
        [XmlAttribute("Holders")]
        public List<string> HoldersOld
        {
            get {
                return _holders; }
            set {
                _holders = value;
                }
        }

        [XmlAttribute("HoldersV2")]
        public List<string> Holders
        {
            get {
                return _holdersV2; }
            set {
                _holdersV2 = value;
                }
        }

        /// <summary>
        /// The duration is kept as text and is not converted to a time span here.
        /// </summary>
        [XmlAttribute("Duration")]
        public string Duration
        {
            get {
                return _duration; }
            set {
                _duration = value;
                }
        }

        [XmlElement]
        public string Text
        {
            get {
                return _text; }
            set {
                _text = value;
                }
        }

        /// <summary>
        /// TextColor declares XmlColor as the element's serialized type rather than writing the
        /// Color directly.
        /// </summary>
        [XmlElement(Type = typeof(XmlColor))]
        public Color TextColor {
            get { return _textColor; }
            set {
                _textColor = value;
                }
        }

        /// <summary>
        /// The XML element names end in Url while the properties end in Uri, and both stay plain
        /// strings.
        /// </summary>
        [XmlElement("TargetUrl")]
        public string TargetUri
        {
            get {
                return _targetUri; }
            set {
                _targetUri = value;
                }
        }

        [XmlElement("ResourceUrl")]
        public string ResourceUri
        {
            get {
                return _resourceUri; }
            set {
                _resourceUri = value;
                }
        }

        /// <summary>
        /// The version bounds are plain strings, and no comparison between them or with a running
        /// version happens in this class.
        /// </summary>
        [XmlElement("MinVersion")]
        public string MinimumVersion
        {
            get {
                return _minimumVersion; }
            set {
                _minimumVersion = value;
                }
        }

        [XmlElement("MaxVersion")]
        public string MaximumVersion
        {
            get {
                return _maximumVersion; }
            set {
                _maximumVersion = value;
                }
        }

        /// <summary>
        /// PreferredWidth is 0 when the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public int PreferredWidth
        {
            get {
                return _preferredWidth; }
            set {
                _preferredWidth = value;
                }
        }
    }
}
