/*
 * Builds a ZigZag line bar by bar. OnCalculate tracks the running top and bottom and uses
 * Deviation to decide when the price has turned back far enough. It then records the confirmed
 * extreme through SetTurn and redraws the current leg with DrawLeg. The extremes, their bar
 * indices, the leg direction and the drawn flag carry over between bars, so bars must arrive in
 * order from bar 0. Prices come from each bar's high and low, or from the input series when
 * UseHighLow is off.
 */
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
        /// Size of the turn; it is read as percent, points or ATR multiples depending on
        /// zigzagType, and the default is 10 percent.
        /// </summary>
        private double myZigZagValue = 10;

        private DataSeries zigZagButtom;
        private DataSeries zigZagTop;

        private DataSeries zigZagButtomLabelSeries;
        private DataSeries zigZagTopLabelSeries;

        /// <summary>
        /// Absolute bar indices of the running extremes, -1 until the first bar sets them; SetTurn
        /// and DrawLeg convert them to bars-ago.
        /// </summary>
        private int zigZagTopIndex = -1;
        private int zigZagButtomIndex = -1;
        private double zigZagTopValue;
        /// <summary>
        /// Leg direction: 0 before the first turn, while both extremes are tracked; 1 on a rising
        /// leg; -1 on a falling one.
        /// </summary>
        private int currentFinalDirection = 0;
        private bool neverDrawn = true;
        private double zigZagButtomValue;
        private double lastShortDeviation = 0;
        private ZigZagType zigzagType = ZigZagType.Percent;
        private ZigZagLabel label = ZigZagLabel.None;
        private bool useHighLow = true;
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
            zigZagTop = new DataSeries(this);
            zigZagButtom = new DataSeries(this);
            zigZagTopLabelSeries = new DataSeries(this);
            zigZagButtomLabelSeries = new DataSeries(this);
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.Blue, 2), OutputSerieDrawStyle.Line, "ZigZag"));
        }

        #endregion

        #region On Calculate

        protected override void OnCalculate()
        {
            // The line turns once the price has come back from the last extreme by the deviation; it runs from the last
            // turning point to the extreme since, which moves on while the price goes on that way.
            double high = useHighLow ? High[0] : InSeries[0], low = useHighLow ? Low[0] : InSeries[0];
            // Bar 0 always restarts the state, so a recalculation from the first bar starts over.
            // The other condition holds only on the first call, because the indices stay -1 until
            // then.
            if (ProcessingBarIndex == 0 || neverDrawn && zigZagTopIndex < 0)
            {
                zigZagTopIndex = zigZagButtomIndex = ProcessingBarIndex;
                zigZagTopValue = high;
                zigZagButtomValue = low;
                currentFinalDirection = 0;
                return;
            }
            // On a rising leg only the top follows the price, and on a falling leg only the bottom
            // does. The other extreme stays at the last turning point, so the leg keeps its start.
            if (currentFinalDirection >= 0 && high >= zigZagTopValue)
            {
                zigZagTopValue = high;
                zigZagTopIndex = ProcessingBarIndex;
            }
            if (currentFinalDirection <= 0 && low <= zigZagButtomValue)
            {
                zigZagButtomValue = low;
                zigZagButtomIndex = ProcessingBarIndex;
            }
            // The top must lie on an earlier bar, so a bar's own range cannot confirm its own
            // high. For example, with the percent type, a value of 10 and a top of 100, a later
            // low of 90 or less turns the line down.
            if (currentFinalDirection >= 0 && zigZagTopIndex != ProcessingBarIndex && zigZagTopValue - low >= Deviation(zigZagTopValue))
            {
                // The top stands: a falling leg starts from it.
                SetTurn(zigZagTop, zigZagTopLabelSeries, zigZagTopIndex, zigZagTopValue, zigZagButtomIndex, zigZagButtomValue);
                currentFinalDirection = -1;
                zigZagButtomValue = low;
                zigZagButtomIndex = ProcessingBarIndex;
            }
            else if (currentFinalDirection <= 0 && zigZagButtomIndex != ProcessingBarIndex && high - zigZagButtomValue >= Deviation(zigZagButtomValue))
            {
                // The bottom stands: a rising leg starts from it, and the top restarts at this
                // bar's high.
                SetTurn(zigZagButtom, zigZagButtomLabelSeries, zigZagButtomIndex, zigZagButtomValue, zigZagTopIndex, zigZagTopValue);
                currentFinalDirection = 1;
                zigZagTopValue = high;
                zigZagTopIndex = ProcessingBarIndex;
            }
            if (currentFinalDirection == 1)
                DrawLeg(zigZagButtomIndex, zigZagButtomValue, zigZagTopIndex, zigZagTopValue);
            else if (currentFinalDirection == -1)
                DrawLeg(zigZagTopIndex, zigZagTopValue, zigZagButtomIndex, zigZagButtomValue);
        }

        /// <summary>
        /// The move that turns the line: DeviationValue percent of the price, points, or ATRs (of 14 bars).
        /// </summary>
        private double Deviation(double price)
        {
            // Any type other than Points or ATRs is treated as percent. For example, ATRs with a
            // value of 2 and an ATR of 1.5 give a required move of 3.
            if (zigzagType == ZigZagType.Points)
                return myZigZagValue;
            if (zigzagType == ZigZagType.ATRs)
                return myZigZagValue * ATR(InSeries, 14)[0];
            return price * myZigZagValue / 100;
        }

        /// <summary>
        /// Marks a turning point and its label value against the turning point before it.
        /// </summary>
        private void SetTurn(DataSeries turns, DataSeries labels, int index, double value, int previousIndex, double previousValue)
        {
            // The turning point lies on an earlier bar, so its values are written that many bars
            // back.
            int barsAgo = ProcessingBarIndex - index;
            turns.Set(barsAgo, value);
            lastShortDeviation = value - previousValue;
            // For example, a top of 110 on bar 20 after a bottom of 100 on bar 12 is labelled 110,
            // 10, 10 percent or 8 bars. The percent label is skipped when the previous value is 0.
            if (label == ZigZagLabel.EndPrice)
                labels.Set(barsAgo, value);
            else if (label == ZigZagLabel.ChangeInPrice)
                labels.Set(barsAgo, lastShortDeviation);
            else if (label == ZigZagLabel.ChangeInPricePercent && previousValue != 0)
                labels.Set(barsAgo, 100 * lastShortDeviation / previousValue);
            else if (label == ZigZagLabel.NumberOfBars)
                labels.Set(barsAgo, index - previousIndex);
        }

        /// <summary>
        /// Draws the line straight from the last turning point to the extreme since, and none after it.
        /// </summary>
        private void DrawLeg(int fromIndex, double fromValue, int toIndex, double toValue)
        {
            neverDrawn = false;
            // Interpolates linearly between the two points; if both fall on the same bar, that bar
            // gets the end value.
            for (int index = fromIndex; index <= toIndex; index++)
                OutSeries.Set(ProcessingBarIndex - index, toIndex == fromIndex ? toValue : fromValue + (toValue - fromValue) * (index - fromIndex) / (toIndex - fromIndex));
            // Bars after the extreme hold no line value, so the line ends at the latest extreme.
            for (int index = toIndex + 1; index <= ProcessingBarIndex; index++)
                OutSeries.Reset(ProcessingBarIndex - index);
        }
        #endregion

        #region Properties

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

        [DisplayName("Use high and low")]
        [RefreshProperties(RefreshProperties.All)]
        [InputParameter]
        [Description("How to plot the ZigZag-Lines.")]
        public bool UseHighLow
        {
            get { return useHighLow; }
            set { useHighLow = value; }
        }

        [DisplayName("ZigZag High")]
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries ZigZagHigh
        {
            // Set only at confirmed tops, on the top's own bar, once the price has turned down
            // from it. ZigZagLow holds the bottoms in the same way.
            get { return zigZagTop; }
        }

        [DisplayName("ZigZag Low")]
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries ZigZagLow
        {
            get { return zigZagButtom; }
        }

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
