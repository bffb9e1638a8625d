/*
 * Holds colours and refresh timings as settable properties, with each Color marked to be written
 * as an XmlColor element when serialized to XML, and a shared static Default instance.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Helper
{
    [Serializable]
    public class WatchSettings : SettingsBase, IWatchSettings
    {
        #region Fields
        /// <summary>
        /// XmlIgnore keeps this shared instance out of the XML; because it is a public mutable
        /// static field, a change made through it is seen by every caller.
        /// </summary>
        [XmlIgnore]
        public static WatchSettings Default = new WatchSettings();
        #endregion

        #region Ctor
        #endregion

        #region Properties
        [XmlElement(typeof(XmlColor))] public Color GrowingColor { get; set; }
        [XmlElement(typeof(XmlColor))] public Color FallingColor { get; set; }
        [XmlElement(typeof(XmlColor))] public Color GrowingDarkColor { get; set; }
        [XmlElement(typeof(XmlColor))] public Color FallingDarkColor { get; set; }
        [XmlElement(typeof(XmlColor))] public Color GrowingHighlightColor { get; set; }
        [XmlElement(typeof(XmlColor))] public Color FallingHighlightColor { get; set; }
        [XmlElement(typeof(XmlColor))] public Color GridColor { get; set; }
        [XmlElement(typeof(XmlColor))] public Color BackColorForNewColumnInDarkMode { get; set; }
        [XmlElement(typeof(XmlColor))] public Color BackColorForNewColumnInLightMode { get; set; }
        #endregion

        #region Methods
        public Color DefaultBackColorForNewColumn
        {
            get
            {
                // This is fixed at Color.Empty, unlike the dark-mode and light-mode back colours,
                // which are settable and serialized.
                return Color.Empty;
            }
        }

        public int AutoRefreshDynamicInstLstRate { get; set; }

        public int RefreshRate { get; set; }

        public int HighlightTime
        {
            get; set;
        }
        #endregion
    }
}
