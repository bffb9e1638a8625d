/*
 * Gives three-band indicators their fill settings: a colour for each pair of bands and one
 * transparency for all fills. Each colour has a Color property for the grid and a string twin for
 * XML, and both write the same field. The chart reads the alpha from the explicit
 * IRegionIndicator.Transparency, and which outputs are upper, middle and lower from the index
 * properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.API.PropGridExt;
using ValbeZa.Plugins;
using ValbeZa.Custom;




namespace ValbeZa.Custom
{
    public abstract partial class ThreeChannelsIndicatorBase
        : Indicator, IRegionIndicator
    {
        /// <summary>
        /// A grid value of 25% becomes alpha 64 through IRegionIndicator.Transparency.
        /// </summary>
        private const decimal DefaultTransparency = 25;

        private decimal _transparency = DefaultTransparency;

        protected bool SingleProcessingItem
        {
            get { return true; }
        }

        [Description("Fill Color Alpha Channel (0..100%)")]
        [Category("Visualization")]
        [DisplayName("Transparency")]
        [Editor(typeof(TransparencyEditor), typeof(UITypeEditor))]
        [Parameter]
        public decimal Transparency
        {
            get { return _transparency; }
            // Values outside 0..100 are clamped, so 150 is stored as 100 and −5 as 0.
            set { _transparency = Math.Max(0, Math.Min(100, value)); }
        }
        private Color _fillColorUpperMiddle;
        private Color _fillColorUpperLower;
        private Color _fillColorLowerMiddle;

        /// <summary>
        /// This hidden string is what XML saves and loads for LowerMiddleBandsColor, which is
        /// itself excluded from XML.
        /// </summary>
        [Browsable(false)]
        [XmlAttribute("LowerMiddleBandsColor")]
        public string XmlLowerMiddleBandsColor
        {
            get { return SerializableColor.ToString(_fillColorLowerMiddle); }
            set { _fillColorLowerMiddle = SerializableColor.FromString(value); }
        }

        /// <summary>
        /// The setter writes the same field as XmlLowerMiddleBandsColor, so a change made in the
        /// grid is saved through that property.
        /// </summary>
        [Description("Fill Color between Middle Band and Lower Band")]
        [Category("Visualization")]
        [DisplayName("Color Middle&Lower")]
        [XmlIgnore()]
        [Parameter]
        public Color LowerMiddleBandsColor
        {
            get { return _fillColorLowerMiddle; }
            set { _fillColorLowerMiddle = value; }
        }

        [Browsable(false)]
        [XmlAttribute("UpperMiddleBandsColor")]
        public string XmlUpperMiddleBandsColor
        {
            get { return SerializableColor.ToString(_fillColorUpperMiddle); }
            set { _fillColorUpperMiddle = SerializableColor.FromString(value); }
        }

        [Description("Fill Color between Middle Band and Upper Band")]
        [Category("Visualization")]
        [DisplayName("Color Middle&Upper")]
        [XmlIgnore()]
        [Parameter]
        public Color UpperMiddleBandsColor
        {
            get { return _fillColorUpperMiddle; }
            set { _fillColorUpperMiddle = value; }
        }

        [Browsable(false)]
        [XmlAttribute("UpperLowerBandsColor")]
        public string XmlUpperLowerBandsColor
        {
            get { return SerializableColor.ToString(_fillColorUpperLower); }
            set { _fillColorUpperLower = SerializableColor.FromString(value); }
        }

        [Description("Fill Color between Upper Band and Lower Band")]
        [Category("Visualization")]
        [DisplayName("Color Upper&Lower")]
        [XmlIgnore()]
        [Parameter]
        public Color UpperLowerBandsColor
        {
            get { return _fillColorUpperLower; }
            set { _fillColorUpperLower = value; }
        }

        /// <summary>
        /// The fill colours' alpha channel (0..255) that the chart paints them with, from the grid's
        /// 0..100% Transparency.
        /// </summary>
        int IRegionIndicator.Transparency
        {
            // 25 × 255 / 100 = 63.75, which rounds to 64. Decimal Math.Round rounds halves to
            // even, so 50% gives 127.5, which becomes 128.
            get { return (int)Math.Round(_transparency * 255 / 100); }
        }

        /// <summary>
        /// Lower index number
        /// </summary>
        /// <value>The index number</value>
        public virtual int LowerIndex
        {
            // These are output indexes; a subclass that adds its outputs in another order must
            // override them, or the fills go between the wrong lines.
            get { return 2; }
        }

        /// <summary>
        /// Base index number
        /// </summary>
        /// <value>The index number</value>
        public virtual int MiddleIndex
        {
            get { return 1; }
        }

        /// <summary>
        /// Upper index number
        /// </summary>
        /// <value>The index number</value>
        public virtual int UpperIndex
        {
            get { return 0; }
        }
    }
}
