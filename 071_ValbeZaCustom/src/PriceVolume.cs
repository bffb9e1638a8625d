/*
 * Plots a bar series in its own panel, with each bar's close price times volume divided by a
 * quantity divisor. OnInit sets the caption, one silver bar output and non-overlay display. Then
 * OnCalculate sets the current bar's value and chooses its color from the candle's direction. The
 * three colors are kept as hidden strings for XML, while the Color properties themselves are
 * XmlIgnore.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    namespace Indicators
    {
        [Description("Indicator shows (price x volume) / quantity divider")]
        [DisplayName("Price Volume")]
        public class PriceVolume : Indicator
        {
            #region Variables
            /// <summary>
            /// Selects the divisor: 0 divides by 1, and any other value divides by the time frame's
            /// periodicity value.
            /// </summary>
            private int VolumeType = 0;
            private Color upColor = Color.FromArgb(0, 208, 64);
            private Color downColor = Color.FromArgb(238, 0, 33);
            private Color dojiColor = Color.FromArgb(201, 105, 17);
            #endregion

            #region OnInit()
            protected override void OnInit()
            {
                Caption = "6b38b_CT_PriceVolume";
                Add(new OutputDescriptor(Color.Silver, OutputSerieDrawStyle.Bar, "Price * Volume"));
                IsOverlay = false;
            }
            #endregion

            #region OnStart()
            protected override void OnStart()
            {

            }
            #endregion

            #region OnCalculate()
            protected override void OnCalculate()
            {
                // Adding 0.0 makes the divisor a double, e.g. close 100.5 and volume 2000 with
                // divisor 1 give 201000.
                double value = (Close[0] * Volume[0]) / (VolumeOrTickInPips() + 0.0);

                OutSeries.Set(value);
                // Colors the current bar of the single output.
                PlotColors[0][0] = DeterminePlotColor();
            }
            #endregion

            #region Utility

            #region private int VolumeOrTickInPips()
            /// <summary>
            /// Periodicity is cast to long; zero or negative results fall back to 1, e.g.
            /// periodicity 5 gives 5 and 0 gives 1.
            /// </summary>
            private int VolumeOrTickInPips()
            {
                long quantity = (VolumeType == 0) ? 1 :
                    (long)TimeFrame.PeriodicityValue;

                return (quantity <= 0) ? 1 : (int)quantity;  // Avoid divide by zero
            }
            #endregion

            #region private Color DeterminePlotColor()
            /// <summary>
            /// Close above open gives up color, below gives down color, equal gives doji color.
            /// </summary>
            private Color DeterminePlotColor()
            {
                return Open[0] < Close[0] ? upColor : Open[0] > Close[0] ? downColor :
                    dojiColor;  // Zero change
            }
            #endregion

            #endregion

            #region Miscellaneous properties

            /// <summary>
            /// Because UpColor is XmlIgnore, the color reaches XML only through this string;
            /// DownColor and DojiColor follow the same pattern.
            /// </summary>
            [Browsable(false)]
            public string ColorSerializeUp
            {
                get { return SerializableColor.ToString(upColor); }
                set { upColor = SerializableColor.FromString(value); }
            }

            [Description("Volume Color of Up-Bars.")]
            [DisplayName("1 Up Color")]
            [XmlIgnore()]
            public Color UpColor
            {
                get { return upColor; }
                set { upColor = value; }
            }

            [Browsable(false)]
            public string ColorSerializeDown
            {
                get { return SerializableColor.ToString(downColor); }
                set { downColor = SerializableColor.FromString(value); }
            }

            [Description("Volume Color of Down-Bars.")]
            [DisplayName("2 Down Color")]
            [XmlIgnore()]
            public Color DownColor
            {
                get { return downColor; }
                set { downColor = value; }
            }

            [Browsable(false)]
            public string ColorSerializeDoji
            {
                get { return SerializableColor.ToString(dojiColor); }
                set { dojiColor = SerializableColor.FromString(value); }
            }

            [Description("Volume Color of Doji-Bars.")]
            [DisplayName("3 Doji Color")]
            [XmlIgnore()]
            public Color DojiColor
            {
                get { return dojiColor; }
                set { dojiColor = value; }
            }

            #endregion

            #region Constructor
            public PriceVolume() { }
            #endregion
        }
    }
}
