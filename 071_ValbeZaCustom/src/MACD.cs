using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    [Description("The Moving Average Convergence-Divergence (MACD) indicator, developed by Gerald Appel in the late 70s, is one of the simplest, most effective momentum indicators out there. The MACD makes two trend-following indicators, [moving averages][average], become a momentum oscillator by subtracting the longer moving average from the shorter moving average. As a result of this, the MACD offers great advantages: trend following and momentum. Please read the Help")]
    public class MACD : Indicator
    {
        #region Variables

        private int _fast;
        private int _slow;
        private int _smooth;
        private DataSeries _fastEma;
        private DataSeries _slowEma;

        private DataSeries MyOutput0 { get { return Outputs[0]; } }
        private DataSeries MyOutput1 { get { return Outputs[1]; } }
        private DataSeries MyOutput2 { get { return Outputs[2]; } }
        #endregion

        #region Initialization

        /// <summary>
        /// This method is used to configure indicator and is called when indicator
        /// is initialized.
        /// </summary>
        protected override void OnInit()
        {
            // set valid values
            _fast = Math.Max(3, _fast);
            // Fast and Slow are clamped separately, so Slow is not forced above Fast. For example,
            // Fast 12 and Slow 2 become 12 and 3.
            _slow = Math.Max(3, _slow);
            // Smoothing needs at least 2 bars. 0 or 1 becomes 2.
            _smooth = Math.Max(2, _smooth);

#if UNRESOLVED_API // CreateOutput and PlotStyle stand nowhere; outputs are added as OutputDescriptors
            MyOutput0 = CreateOutput("MACD", PlotStyle.Area, Color.Black, DashStyle.Solid, 1);
            MyOutput1 = CreateOutput("Avg", PlotStyle.Line, Color.Black, DashStyle.Solid, 1);
            MyOutput2 = CreateOutput("Diff", PlotStyle.Area, Color.Black, DashStyle.Solid, 1);
#else
            Add(new OutputDescriptor(new Pen(Color.Black, 1) { DashStyle = DashStyle.Solid }, OutputSerieDrawStyle.Block, "MACD"));
            Add(new OutputDescriptor(new Pen(Color.Black, 1) { DashStyle = DashStyle.Solid }, OutputSerieDrawStyle.Line, "Avg"));
            Add(new OutputDescriptor(new Pen(Color.Black, 1) { DashStyle = DashStyle.Solid }, OutputSerieDrawStyle.Block, "Diff"));
            IsOverlay = false;
#endif
        }

        #endregion

        #region Calculation

        /// <summary>
        /// Indicator logic.
        /// </summary>
        protected override void OnCalculate()
        {
#if UNRESOLVED_API // GetInput, FirstValidValue, CalculateValue, Value[bar] and MyHelper.Avg stand nowhere; the API calculates bar by bar
            DataSeries mine = GetInput(0);

            // start is already the later of both EMA first-valid bars, so welse always equals
            // start.
            int start = Math.Max(mine.EMA(_slow).FirstValidValue, (mine.EMA(_fast).FirstValidValue)),
                welse = Math.Max(start, mine.EMA(_slow).FirstValidValue);
            // Every call rewrites all bars from welse to the end of the output series.
            for (int bar = welse; bar < Values[0].Length; bar++)
            {
                // Both EMAs are told to calculate before their values at this bar are read.
                mine.EMA(_fast).CalculateValue(true);
                mine.EMA(_slow).CalculateValue(true);
                MyOutput0.Value[bar] = mine.EMA(_fast).Value[bar] - mine.EMA(_slow).Value[bar];
                // Avg first takes the raw MACD value, so bars before smoothing begins still have a
                // value.
                MyOutput1.Value[bar] = mine.EMA(_fast).Value[bar] - mine.EMA(_slow).Value[bar];

                // Smoothing begins at bar Slow-1, or at welse if that is later. With Slow 26 that
                // is bar 25.
                if (bar >= Math.Max(welse, _slow - 1))
                {
                    // Avg becomes the average of the last Smooth MACD values ending at this bar.
                    MyOutput1.Value[bar] = MyHelper.Avg(
                        MyOutput0, _smooth, bar);
                }

                // Diff is Avg minus MACD, so it is positive when MACD is below its average. For
                // example, MACD 0.5 and Avg 0.8 give Diff 0.3.
                if (bar >= welse)
                {
                    MyOutput2.Value[bar] = MyOutput1.Value[bar];
                    MyOutput2.Value[bar] -= MyOutput0.Value[bar];
                }
            }
#else
            // MACD is the fast EMA minus the slow EMA of the input.
            double macd = EMA(InSeries, _fast)[0] - EMA(InSeries, _slow)[0];
            Outputs[0].Set(macd);

            // Avg takes the raw MACD value until smoothing begins at bar Slow-1 (bar 25 with Slow
            // 26); from then on it is the average of the last Smooth MACD values.
            double avg = macd;
            if (ProcessingBarIndex >= _slow - 1)
            {
                int count = Math.Min(_smooth, ProcessingBarIndex + 1);
                avg = 0;
                for (int barsAgo = 0; barsAgo < count; barsAgo++)
                    avg += Outputs[0][barsAgo];
                avg /= count;
            }
            Outputs[1].Set(avg);

            // Diff is Avg minus MACD, so it is positive when MACD is below its average. For
            // example, MACD 0.5 and Avg 0.8 give Diff 0.3.
            Outputs[2].Set(avg - macd);
#endif
        }
        #endregion

        #region Properties

        /// <summary>
        /// Default property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        [DisplayName("MACD")]
        public DataSeries Default
        {
            get { return MyOutput0; }
        }
        /// <summary>
        /// Default property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Avg
        {
            get { return MyOutput1; }
        }
        /// <summary>
        /// Default property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Diff
        {
            get { return MyOutput2; }
        }

        [Description("Count of Fast-EMA bars")]
        [InputParameter]
        public int Fast
        {
            get => _fast;
            set => _fast = value;
        }

        [Description("Count of Slow-EMA bars")]
        [InputParameter]
        public int Slow
        {
            get => _slow;
            set => _slow = value;
        }

        [Description("Count of smoothing bars")]
        [InputParameter]
        public int Smooth
        {
            get => _smooth;
            set => _smooth = value;
        }

        /// <summary>
        /// The zero line serves as the reference level for the oscillator.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange { get { return 0; } }
        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange { get { return 0; } }

        /// <summary>
        /// Conditions can test crossings of the zero line and of the Avg signal line.
        /// </summary>
        public override ConditionsFilter ConditionFilter => ConditionsFilter.ZeroLine | ConditionsFilter.SignalLine;
        #endregion
    }
}
