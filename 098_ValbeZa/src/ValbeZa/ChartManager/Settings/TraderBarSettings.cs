/*
 * Holds the eight font colours for trader-bar order, price-marker and proposal text, edited in a
 * property grid and written to XML. The constructor, the DefaultValue attributes and Clone each
 * list the same properties, and their values must be kept in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.ChartManager.Settings
{
    [Serializable]
    public class TraderBarSettings : SettingsBase<TraderBarSettings>
    {
        /// <summary>
        /// Each colour set here matches its DefaultValue attribute. The property grid compares a
        /// value against that attribute to decide whether it shows as changed and what Reset
        /// restores, so the two must change together.
        /// </summary>
        public TraderBarSettings()
        {
            ShortOrderFontColor = Color.White;
            ConfirmedFontColor = Color.Blue;
            PendingText = Color.OrangeRed;
            LongOrderText = Color.Black;
            LongPriceMarkerText = Color.Black;
            LongProposalText = Color.Green;
            ShortPriceMarkerText = Color.White;
            ShortProposalText = Color.DarkRed;
        }

        /// <summary>
        /// XmlElement tells XmlSerializer to write this member as an XmlColor element. DisplayName
        /// supplies the grid label, and DefaultValue gives the value the grid treats as unchanged.
        /// </summary>
        [XmlElement(typeof(XmlColor))]
        [DefaultValue(typeof(Color), "White")]
        [DisplayName("Short Order font color")]
        public Color ShortOrderFontColor { get; set; }

        [DisplayName("Confirmed font color")]
        [DefaultValue(typeof(Color), "Blue")]
        [XmlElement(typeof(XmlColor))]
        public Color ConfirmedFontColor { get; set; }

        [DisplayName("Pending Order font color")]
        [XmlElement(typeof(XmlColor))]
        [DefaultValue(typeof(Color), "OrangeRed")]
        public Color PendingText { get; set; }

        [DisplayName("Long Order font color")]
        [XmlElement(typeof(XmlColor))]
        [DefaultValue(typeof(Color), "Black")]
        public Color LongOrderText { get; set; }

        [DisplayName("Long PriceMarker font color")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
        public Color LongPriceMarkerText { get; set; }

        [DefaultValue(typeof(Color), "Green")]
        [XmlElement(typeof(XmlColor))]
        [DisplayName("Long Proposal font color")]
        public Color LongProposalText { get; set; }

        [XmlElement(typeof(XmlColor))]
        [DisplayName("Short PriceMarker font color")]
        [DefaultValue(typeof(Color), "White")]
        public Color ShortPriceMarkerText { get; set; }

        [DefaultValue(typeof(Color), "DarkRed")]
        [XmlElement(typeof(XmlColor))]
        [DisplayName("Short Proposal font color")]
        public Color ShortProposalText { get; set; }

        public override TraderBarSettings Clone()
        {
            // Color is a struct, so each assignment copies the value and the clone shares no
            // colour state with this instance. A property left out here would come back with its
            // constructor default.
            return new TraderBarSettings
            {
                ShortOrderFontColor = ShortOrderFontColor,
                ConfirmedFontColor = ConfirmedFontColor,
                PendingText = PendingText,
                LongOrderText = LongOrderText,
                LongPriceMarkerText = LongPriceMarkerText,
                LongProposalText = LongProposalText,
                ShortPriceMarkerText = ShortPriceMarkerText,
                ShortProposalText = ShortProposalText
            };
        }

    }
}
