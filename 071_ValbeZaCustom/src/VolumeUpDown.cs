using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

/// <summary>
/// This indicator is a variant of the volume indicator. 
/// The only difference is that the volume bars are colored depending on whether the price movement creates 
/// an up bar or a down bar. A rising bar displays the volume in green. A falling bar displays the volume in red. 
/// A Doji (open = close) displays the volume in blue.
/// </summary>
namespace ValbeZa.Custom
{
    /// <summary>
    /// Keep this text in step with the summary above; the attribute and the summary are maintained
    /// separately.
    /// </summary>
    [Description("This indicator is a variant of the volume indicator. The only difference is that the volume bars are colored depending on whether the price movement creates an up bar or a down bar. A rising bar displays the volume in green. A falling bar displays the volume in red. A Doji (open = close) displays the volume in blue.")]
    public class VolumeUpDown : Indicator
    {
        #region Variables
        /// <summary>
        /// The defaults match the description: green for rising bars, red for falling bars, blue
        /// for bars whose open equals their close.
        /// </summary>
        private Color colorUp = Color.Lime;
        private Color colorDown = Color.Red;
        private Color colorDoji = Color.Blue;
        #endregion

        //Constructor
        public VolumeUpDown()
        {
        }

        #region Event Handlers
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(new Pen(colorDoji, 2), OutputSerieDrawStyle.Bar, "VolumeUpDown"));
        }

        /// <summary>
        /// Is executed every time a new bar is painted in the price chart.
        /// </summary>
        protected override void OnCalculate()
        {
            OutSeries.Set(Volume[0]);
            OutSeries.SetElementColor(0, Close[0] > Open[0] ? colorUp : Close[0] < Open[0] ? colorDown : colorDoji);
        }
        #endregion

        #region Serializable Properties
        #region UpColor
        /// <summary>
        /// Hidden from the property grid. It carries UpColor into saved settings because the Color
        /// property is excluded from XML by XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeUp
        {
            get { return SerializableColor.ToString(colorUp); }
            set { colorUp = SerializableColor.FromString(value); }
        }

        /// <summary>
        /// The leading digit in DisplayName sets the grid order, because the grid sorts names
        /// alphabetically.
        /// </summary>
        [XmlIgnore()]
        [DisplayName("1 Up Color")]
        [Description("Volume Color of Up-Bars.")]
        public Color UpColor
        {
            get { return colorUp; }
            set { colorUp = value; }
        }
        #endregion

        #region DownColor
        /// <summary>
        /// Saved-settings twin of DownColor, hidden from the grid.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeDown
        {
            get { return SerializableColor.ToString(colorDown); }
            set { colorDown = SerializableColor.FromString(value); }
        }

        [DisplayName("2 Down Color")]
        [XmlIgnore()]
        [Description("Volume Color of Down-Bars.")]
        public Color DownColor
        {
            get { return colorDown; }
            set { colorDown = value; }
        }
        #endregion

        #region DojiColor
        /// <summary>
        /// Saved-settings twin of DojiColor. Renaming any of these twins changes the XML element
        /// name in saved settings.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeDoji
        {
            get { return SerializableColor.ToString(colorDoji); }
            set { colorDoji = SerializableColor.FromString(value); }
        }

        [DisplayName("3 Doji Color")]
        [XmlIgnore()]
        [Description("Volume Color of Doji-Bars.")]
        public Color DojiColor
        {
            get { return colorDoji; }
            set { colorDoji = value; }
        }
        #endregion
        #endregion
    }
}
