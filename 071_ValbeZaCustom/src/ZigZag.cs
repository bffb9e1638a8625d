using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("The ZigZag indicator finds extreme points for various timeframes. These are found using threshold values that you can define yourself. The threshold values define the extent to which the market direction must change before the ZigZag line changes its orientation and creates another extreme point.")]
    public class ZigZag : Indicator
    {
        #region Private Member Variables

        /// <summary>
        /// The default deviation of 10 is read as percent, because zigzagType starts as Percent.
        /// </summary>
        private double myZigZagValue = 10;

        private DataSeries zigZagButtom;
        private DataSeries zigZagTop;

        private DataSeries zigZagButtomLabelSeries;
        private DataSeries zigZagTopLabelSeries;

        /// <summary>
        /// -1 marks that no top or bottom bar index has been recorded yet.
        /// </summary>
        private int zigZagTopIndex = -1;
        private int zigZagButtomIndex = -1;
        private double zigZagTopValue;
        private int currentFinalDirection = 0;
        private bool neverDrawn = true;
        private double zigZagButtomValue;
        private double lastShortDeviation = 0;
        private ZigZagType zigzagType = ZigZagType.Percent;
        private ZigZagLabel label = ZigZagLabel.None;
        private DataSeries lowSeries;
        private DataSeries highSeries;

        #endregion

        #region Constructor

        public ZigZag()
            : base()
        {
        }

        #endregion

        #region On Init

        protected override void OnInit()
        {
        }

        #endregion

        #region On Calculate

        protected override void OnCalculate()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The unit depends on DeviationType: 10 means 10 percent under Percent and 10 price points
        /// under Points.
        /// </summary>
        [Description("Zig-Zag Deviation in percent or points ")]
        [InputParameter]
        [DisplayName("ZigZag value")]
        public double DeviationValue
        {
            get { return myZigZagValue; }
            set { myZigZagValue = value; }
        }

        [Description("ZigZagType: Points or Percent")]
        [InputParameter]
        [DisplayName("ZigZag type")]
        public ZigZagType DeviationType
        {
            get { return zigzagType; }
            set { zigzagType = value; }
        }

        [Description("Type of ZigZag labeling")]
        [DisplayName("Label")]
        [InputParameter]
        public ZigZagLabel Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// RefreshProperties.All makes the settings grid re-read every property after this one
        /// changes.
        /// </summary>
        [DisplayName("Use high and low")]
        [RefreshProperties(RefreshProperties.All)]
        [InputParameter]
        [Description("How to plot the ZigZag-Lines.")]
        public bool UseHighLow
        {
            // This always reads true, and the setter discards any assigned value, so the option
            // cannot be switched off.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Hidden from the settings grid and not serialized. This exposes the internal top series
        /// for use from other code.
        /// </summary>
        [DisplayName("ZigZag High")]
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries ZigZagHigh
        {
            get { return zigZagTop; }
        }

        [DisplayName("ZigZag Low")]
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries ZigZagLow
        {
            get { return zigZagButtom; }
        }

        /// <summary>
        /// Exposes the top label series; like the other output series, it is kept out of the grid
        /// and saved settings.
        /// </summary>
        [DisplayName("ZigZag High Value")]
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries ZigZagHighLabelValue
        {
            get { return zigZagTopLabelSeries; }
        }

        [DisplayName("ZigZag Low Value")]
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries ZigZagLowLabelValue
        {
            get { return zigZagButtomLabelSeries; }
        }

        #endregion
    }
}
