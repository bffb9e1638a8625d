/*
 * Holds the colours, border widths and spacing used to draw bars on a chart, and saves them to and
 * loads them from XML attributes. Each colour is kept as a Color field behind an XML-ignored
 * property, paired with a string property that the serializer writes instead. Setting BarType,
 * whether through the constructor or the property setter, first runs ApplyBarTypeDefaults, which
 * overwrites colours and widths with a preset for that bar type. Copy and Clone duplicate a
 * template by assigning BarType first and every other value after it. The Create… methods turn the
 * stored colours into new GDI+ pens and brushes for drawing.
 */
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    public sealed class CandleTemplate : TemplateItem
    {
        /// <summary>
        /// Shared by DefaultPartialTick, DefaultBlueBorder, DefaultBlueFill and DefaultBlueAlt, so
        /// these presets all hold the same ARGB value.
        /// </summary>
        private static readonly Color CustomBlue = Color.FromArgb(100, 115, 255);
        internal static readonly Color DefaultUpTick = Color.Lime;
        internal static readonly Color DefaultDownTick = Color.Red;
        internal static readonly Color DefaultUpOutMarketTick = Color.Lime;
        internal static readonly Color DefaultDownOutMarketTick = Color.Red;
        internal static readonly Color GrayShadeA = Color.Gray;
        internal static readonly Color GrayShadeB = Color.Gray;
        internal static readonly Color GrayShadeC = Color.Gray;
        internal static readonly Color GrayShadeD = Color.Gray;
        internal static readonly Color DefaultPartialTick = CustomBlue;
        internal static readonly Color DefaultChocolate = Color.Chocolate;
        internal static readonly Color DefaultGreen = Color.FromArgb(0, 153, 0);
        internal static readonly Color DefaultRedAccent = Color.Red;
        internal static readonly Color DefaultLimeAccent = Color.Lime;
        internal static readonly Color DefaultRedBorder = Color.Red;
        internal static readonly Color DefaultTransparent = Color.Transparent;
        internal static readonly Color DefaultLightCoral = Color.LightCoral;
        internal static readonly Color DefaultBlackA = Color.Black;
        internal static readonly Color DefaultBlackB = Color.Black;
        internal static readonly Color DefaultBlueBorder = CustomBlue;
        internal static readonly Color DefaultFirebrick = Color.Firebrick;
        internal static readonly Color DefaultTransparentBorder = Color.Transparent;
        internal static readonly Color DefaultLightCoralBorder = Color.LightCoral;
        internal static readonly Color DefaultBlackC = Color.Black;
        internal static readonly Color DefaultBlackD = Color.Black;
        internal static readonly Color DefaultBlueFill = CustomBlue;
        internal static readonly Color DefaultFirebrickOutline = Color.Firebrick;
        internal static readonly Color DefaultCoral = Color.Coral;
        internal static readonly Color DefaultBlackE = Color.Black;
        internal static readonly Color DefaultFirebrickAlt = Color.Firebrick;
        internal static readonly Color DefaultBlueAlt = CustomBlue;
        internal static readonly Color DefaultBlackF = Color.Black;
        internal static readonly Color DefaultBrown = Color.Brown;
        internal static readonly Color DefaultBlackG = Color.Black;

        /// <summary>
        /// Per-instance style state. ApplyBarTypeDefaults and the property setters both write these
        /// fields, so whichever runs last decides the value.
        /// </summary>
        private Color upTickColor;
        private Color downTickColor;
        private Color upMarketTickColor;
        private Color downOutMarketTickColor;
        private Color upCandleBorderColor;
        private Color downCandleBorderColor;
        private Color upMarketCandleBorderColor;
        private Color downMarketCandleBorderColor;
        /// <summary>
        /// The down and up partial fills are given values only by the "Candle" and
        /// "Volume3DFootprint" presets. Other bar types leave whatever value was there before.
        /// </summary>
        private Color downPartialFill;
        private Color upPartialFill;
        private int upCandleBorderWidth;
        private int downCandleBorderWidth;
        private int upMarketCandleBorderWidth;
        private int downMarketCandleBorderWidth;
        /// <summary>
        /// Set to true only by the "Candle" preset. It is not exposed as a property, and Copy does
        /// not carry it over.
        /// </summary>
        private bool ref3D;
        private int minimalWidth;
        private int candleDistance;
        private string barType;

        [XmlAttribute()]
        public string BarType
        {
            // Setting this to a known name replaces many colour and width fields. Set it before
            // any colours you want to keep, or they will be overwritten.
            get { return barType; }
            // This goes through ApplyBarTypeDefaults, as the constructor that takes a bar type
            // does.
            set { barType = value; ApplyBarTypeDefaults(); }
        }

        [XmlIgnore()]
        public Color UpTickColor { get { return upTickColor; } set { upTickColor = value; } }
        /// <summary>
        /// The serializer writes this string in place of the XML-ignored Color property above.
        /// Reading it back goes through ConvertColorFromString into the same field, so both
        /// properties always show one value.
        /// </summary>
        [XmlAttribute("UpTickColor")]
        public string XmlUpTickColor { get { return ConvertColor2String(upTickColor); } set { upTickColor = ConvertColorFromString(value); } }
        [XmlIgnore()]
        public Color DownTickColor { get { return downTickColor; } set { downTickColor = value; } }
        [XmlAttribute("DownTickColor")]
        public string XmlDownTickColor { get { return ConvertColor2String(downTickColor); } set { downTickColor = ConvertColorFromString(value); } }

        [XmlIgnore()]
        public Color UpOutMarketTickColor { get { return upMarketTickColor; } set { upMarketTickColor = value; } }
        [XmlAttribute("UpOutMarketTickColor")]
        public string XmlUpOutMarketTickColor { get { return ConvertColor2String(upMarketTickColor); } set { upMarketTickColor = ConvertColorFromString(value); } }
        [XmlIgnore()]
        public Color DownOutMarketTickColor { get { return downOutMarketTickColor; } set { downOutMarketTickColor = value; } }
        [XmlAttribute("DownOutMarketTickColor")]
        public string XmlDownOutMarketTickColor { get { return ConvertColor2String(downOutMarketTickColor); } set { downOutMarketTickColor = ConvertColorFromString(value); } }

        /// <summary>
        /// Stored as given, with no lower bound checked here.
        /// </summary>
        [XmlAttribute()]
        public int CandleMinWidth { get { return minimalWidth; } set { minimalWidth = value; } }

        [XmlIgnore()]
        public Color UpCandleBorderColor { get { return upCandleBorderColor; } set { upCandleBorderColor = value; } }
        [XmlAttribute()]
        public string XmlUpCandleBorderColor { get { return ConvertColor2String(upCandleBorderColor); } set { upCandleBorderColor = ConvertColorFromString(value); } }
        [XmlIgnore()]
        public Color DownCandleBorderColor { get { return downCandleBorderColor; } set { downCandleBorderColor = value; } }
        [XmlAttribute()]
        public string XmlDownCandleBorderColor { get { return ConvertColor2String(downCandleBorderColor); } set { downCandleBorderColor = ConvertColorFromString(value); } }
        [XmlIgnore()]
        public Color UpOutMarketCandleBorderColor { get { return upMarketCandleBorderColor; } set { upMarketCandleBorderColor = value; } }
        [XmlAttribute()]
        public string XmlUpOutMarketCandleBorderColor { get { return ConvertColor2String(upMarketCandleBorderColor); } set { upMarketCandleBorderColor = ConvertColorFromString(value); } }
        [XmlIgnore()]
        public Color DownOutMarketCandleBorderColor { get { return downMarketCandleBorderColor; } set { downMarketCandleBorderColor = value; } }
        [XmlAttribute()]
        public string XmlDownOutMarketCandleBorderColor { get { return ConvertColor2String(downMarketCandleBorderColor); } set { downMarketCandleBorderColor = ConvertColorFromString(value); } }

        [XmlIgnore()]
        public Color DownPartialTickColor { get { return downPartialFill; } set { downPartialFill = value; } }
        [XmlAttribute()]
        public string XmlDownPartialTickColor { get { return ConvertColor2String(downPartialFill); } set { downPartialFill = ConvertColorFromString(value); } }
        [XmlIgnore()]
        public Color UpPartialTickColor { get { return upPartialFill; } set { upPartialFill = value; } }
        [XmlAttribute()]
        public string XmlUpPartialTickColor { get { return ConvertColor2String(upPartialFill); } set { upPartialFill = ConvertColorFromString(value); } }

        /// <summary>
        /// Plain ints with no validation, so zero or negative widths are stored unchanged. The two
        /// out-of-market widths are never set by ApplyBarTypeDefaults. They change only through
        /// these setters or Copy.
        /// </summary>
        [XmlAttribute()]
        public int UpCandleBorderWidth { get { return upCandleBorderWidth; } set { upCandleBorderWidth = value; } }
        [XmlAttribute()]
        public int DownCandleBorderWidth { get { return downCandleBorderWidth; } set { downCandleBorderWidth = value; } }
        [XmlAttribute()]
        public int UpOutMarketCandleBorderWidth { get { return upMarketCandleBorderWidth; } set { upMarketCandleBorderWidth = value; } }
        [XmlAttribute()]
        public int DownOutMarketCandleBorderWidth { get { return downMarketCandleBorderWidth; } set { downMarketCandleBorderWidth = value; } }

        /// <summary>
        /// The getter always returns true and the setter discards its value, so saving and loading
        /// this attribute has no effect on state.
        /// </summary>
        [XmlAttribute()]
        public bool Bar3DStyle { get { return true; } set { }/*obsolote*/ }
        [XmlAttribute()]
        public int CandleDistance { get { return candleDistance; } set { candleDistance = value; } }

        /// <summary>
        /// Leaves every colour at its default value of Color.Empty and every width at 0, because no
        /// preset is applied.
        /// </summary>
        public CandleTemplate() { }
        /// <summary>
        /// This assigns the field and applies the style defaults for a known bar type name.
        /// </summary>
        public CandleTemplate(string barType)
            : this()
        {
            this.barType = barType;
            ApplyBarTypeDefaults();
        }
        /// <summary>
        /// Creates a new template and fills it from src through Copy, which Clone relies on.
        /// </summary>
        public CandleTemplate(CandleTemplate src)
            : this()
        {
            CandleTemplate.Copy(src, this);
        }

        /// <summary>
        /// Picks a preset by exact, case-sensitive string match on barType. A null or unrecognised
        /// name reaches the default branch and returns without changing any field.
        /// </summary>
        private void ApplyBarTypeDefaults()
        {
            switch (barType)
            {
                // Sets only the down border width, so upCandleBorderWidth keeps its earlier value.
                // All four border colours are gray, and both partial fills share the custom blue.
                case "Candle":
                    downCandleBorderWidth = 1;
                    ref3D = true;
                    upTickColor = DefaultUpTick;
                    downTickColor = DefaultDownTick;
                    upMarketTickColor = DefaultUpOutMarketTick;
                    downOutMarketTickColor = DefaultDownOutMarketTick;

                    upCandleBorderColor = GrayShadeA;
                    downCandleBorderColor = GrayShadeB;
                    upMarketCandleBorderColor = GrayShadeC;
                    downMarketCandleBorderColor = GrayShadeD;

                    downPartialFill = upPartialFill = DefaultPartialTick;
                    break;
                // The out-of-market tick and border colours copy the normal up and down colours
                // assigned just above. The copy uses the values already written, so the assignment
                // order inside this case matters.
                case "Line":
                    upTickColor = DefaultGreen;
                    downTickColor = DefaultRedAccent;
                    upMarketTickColor = upTickColor;
                    downOutMarketTickColor = downTickColor;

                    upCandleBorderColor = DefaultGreen;
                    downCandleBorderColor = DefaultRedBorder;
                    upMarketCandleBorderColor = upCandleBorderColor;
                    downMarketCandleBorderColor = downCandleBorderColor;
                    upCandleBorderWidth = downCandleBorderWidth = 1;
                    break;

                // An up tick of Transparent means up bars show only their 3-pixel black border,
                // while down bars are filled light coral.
                case "P_F":
                    upTickColor = System.Drawing.Color.Transparent;
                    downTickColor = System.Drawing.Color.LightCoral;
                    upMarketTickColor = upTickColor;
                    downOutMarketTickColor = downTickColor;

                    upCandleBorderColor = System.Drawing.Color.Black;
                    downCandleBorderColor = System.Drawing.Color.Black;
                    upMarketCandleBorderColor = upCandleBorderColor;
                    downMarketCandleBorderColor = downCandleBorderColor;
                    upCandleBorderWidth = downCandleBorderWidth = 3;
                    break;

                // Tick colours follow the same pattern as "P_F", swapped to the custom blue and
                // firebrick, with the border colours set to the P_F fill colours and the widths
                // set to 1.
                case "Peridot":
                    upTickColor = DefaultBlueBorder;
                    downTickColor = System.Drawing.Color.Firebrick;
                    upMarketTickColor = upTickColor;
                    downOutMarketTickColor = downTickColor;

                    upCandleBorderColor = System.Drawing.Color.Transparent;
                    downCandleBorderColor = System.Drawing.Color.LightCoral;
                    upMarketCandleBorderColor = upCandleBorderColor;
                    downMarketCandleBorderColor = downCandleBorderColor;
                    upCandleBorderWidth = downCandleBorderWidth = 1;
                    break;

                // Unlike the cases above, the out-of-market tick colours here are fixed to black
                // rather than mirroring the normal tick colours.
                case "VolumeFootprint":
                    upTickColor = System.Drawing.Color.Coral;
                    downTickColor = System.Drawing.Color.Firebrick;
                    upMarketTickColor = System.Drawing.Color.Black;
                    downOutMarketTickColor = System.Drawing.Color.Black;

                    upCandleBorderColor = System.Drawing.Color.Black;
                    downCandleBorderColor = System.Drawing.Color.LightCoral;
                    upMarketCandleBorderColor = upCandleBorderColor;
                    downMarketCandleBorderColor = downCandleBorderColor;
                    upCandleBorderWidth = downCandleBorderWidth = 1;
                    break;
                // Both partial fills are set to Transparent, so partial-tick pens drawn with this
                // preset are invisible.
                case "Volume3DFootprint":
                    upTickColor = DefaultBlueAlt;
                    downTickColor = System.Drawing.Color.Brown;
                    upMarketTickColor = System.Drawing.Color.Black;
                    downOutMarketTickColor = System.Drawing.Color.Black;

                    upCandleBorderColor = System.Drawing.Color.Black;
                    downCandleBorderColor = System.Drawing.Color.Black;
                    upMarketCandleBorderColor = upCandleBorderColor;
                    downMarketCandleBorderColor = downCandleBorderColor;

                    downPartialFill = upPartialFill = System.Drawing.Color.Transparent;
                    upCandleBorderWidth = downCandleBorderWidth = 1;
                    break;
                default: return;
            }
        }
        /// <summary>
        /// Base TemplateItem state is copied first. BarType is assigned next because its setter
        /// runs ApplyBarTypeDefaults. Every value assigned after it then replaces the preset, so to
        /// ends up matching from. Moving this line lower would let preset values overwrite copied
        /// ones. ref3D is not among the copied values.
        /// </summary>
        public static void Copy(CandleTemplate from, CandleTemplate to)
        {
            TemplateItem.Copy(from, to);

            to.BarType = from.BarType;

            to.UpTickColor = from.UpTickColor;
            to.DownTickColor = from.DownTickColor;
            to.UpOutMarketTickColor = from.UpOutMarketTickColor;
            to.DownOutMarketTickColor = from.DownOutMarketTickColor;

            to.CandleMinWidth = from.CandleMinWidth;

            to.CandleDistance = from.CandleDistance;

            to.UpCandleBorderColor = from.UpCandleBorderColor;
            to.DownCandleBorderColor = from.DownCandleBorderColor;
            to.UpOutMarketCandleBorderColor = from.UpOutMarketCandleBorderColor;
            to.DownOutMarketCandleBorderColor = from.DownOutMarketCandleBorderColor;

            to.DownPartialTickColor = from.DownPartialTickColor;
            to.UpPartialTickColor = from.UpPartialTickColor;

            to.UpCandleBorderWidth = from.UpCandleBorderWidth;
            to.DownCandleBorderWidth = from.DownCandleBorderWidth;
            to.UpOutMarketCandleBorderWidth = from.UpOutMarketCandleBorderWidth;
            to.DownOutMarketCandleBorderWidth = from.DownOutMarketCandleBorderWidth;

            // Has no effect because the Bar3DStyle setter is empty.
            to.Bar3DStyle = from.Bar3DStyle;
        }

        /// <summary>
        /// Returns an independent copy built by the copy constructor. Color and int are value
        /// types, so the two templates share no field state.
        /// </summary>
        public override object Clone()
        {
            return new CandleTemplate(this);
        }

        /// <summary>
        /// The caller gets a new Pen each time and must dispose it.
        /// </summary>
        internal System.Drawing.Pen CreateUpTickPen(CtlChart chart, bool is3dStyle, bool isOutMarket)
        {
            return CreateColoredPen(chart, UpTickColor, is3dStyle, isOutMarket);
        }
        /// <summary>
        /// The chart and the two flags are not read. The result depends only on color, and
        /// widthFactor becomes the pen width in pixels, so the default gives a 1-pixel pen.
        /// </summary>
        internal System.Drawing.Pen CreateColoredPen(CtlChart chart, System.Drawing.Color color, bool is3dStyle, bool isOutMarket, float widthFactor = 1f)
        {
            return new System.Drawing.Pen(color, widthFactor);
        }
        /// <summary>
        /// Returns the brush typed as object, so callers must cast it to a Brush before filling
        /// with it.
        /// </summary>
        internal object CreateUpTickBrush(CtlChart chart, bool is3dStyle, bool isOutMarket)
        {
            return CreateColoredBrush(chart, UpTickColor, is3dStyle, isOutMarket);
        }
        /// <summary>
        /// The caller owns the new SolidBrush and must dispose it. The chart and the flags do not
        /// affect the result.
        /// </summary>
        internal object CreateColoredBrush(CtlChart chart, System.Drawing.Color color, bool is3dStyle, bool isOutMarket)
        {
            return new System.Drawing.SolidBrush(color);
        }
        /// <summary>
        /// Always uses UpPartialTickColor. DownPartialTickColor is never read by any method here.
        /// </summary>
        internal System.Drawing.Pen CreatePartialTickPen(CtlChart chart, bool is3dStyle, bool isOutMarket)
        {
            return CreatePartialColoredPen(chart, UpPartialTickColor, is3dStyle, isOutMarket);
        }
        internal System.Drawing.Pen CreatePartialColoredPen(CtlChart chart, System.Drawing.Color color, bool is3dStyle, bool isOutMarket)
        {
            return CreateColoredPen(chart, color, is3dStyle, isOutMarket);
        }
        /// <summary>
        /// Chooses one of four border colours using two flags. For example, isUp = false and
        /// isOutMarket = true selects DownOutMarketCandleBorderColor. Every result is a 1-pixel
        /// pen.
        /// </summary>
        internal System.Drawing.Pen CreateCandleBorderPen(CtlChart chart, bool isUp, bool isOutMarket)
        {
            return CreateColoredPen(chart, isUp ? (isOutMarket ? UpOutMarketCandleBorderColor : UpCandleBorderColor) : (isOutMarket ? DownOutMarketCandleBorderColor : DownCandleBorderColor), false, isOutMarket);
        }
        /// <summary>
        /// Uses the up border pen only when color equals UpTickColor and the down border pen for
        /// any other colour, and isFast is not read. System.Drawing.Color equality also compares
        /// how the colour was made. Color.Lime and Color.FromArgb(0, 255, 0) are therefore unequal,
        /// and that pair falls into the down branch.
        /// </summary>
        internal System.Drawing.Pen CreateCandleBorderColoredPen(CtlChart chart, System.Drawing.Color color, bool isOutMarket, bool isFast)
        {
            if (color == UpTickColor) return CreateCandleBorderPen(chart, true, isOutMarket);
            else return CreateCandleBorderPen(chart, false, isOutMarket);
        }
        /// <summary>
        /// Always reads one of the two out-of-market border colours. Here isOutMarket is only
        /// passed on and does not affect which colour is chosen.
        /// </summary>
        internal System.Drawing.Pen CreateOutMarketPen(CtlChart chart, bool isUp, bool isOutMarket)
        {
            return CreateColoredPen(chart, isUp ? UpOutMarketCandleBorderColor : DownOutMarketCandleBorderColor, false, isOutMarket);
        }
        /// <summary>
        /// Compares against UpTickColor the same way as CreateCandleBorderColoredPen, so any colour
        /// that does not match yields the down out-of-market border pen.
        /// </summary>
        internal System.Drawing.Pen CreateOutMarketColoredPen(CtlChart chart, System.Drawing.Color color, bool isOutMarket, bool isFast)
        {
            if (color == UpTickColor) return CreateOutMarketPen(chart, true, isOutMarket);
            else return CreateOutMarketPen(chart, false, isOutMarket);
        }
    }
}
