/*
 * Computes the five Ichimoku lines from each bar's highs, lows and close and draws them as an
 * overlay, painting the area between the two leading spans by hand. OnCalculate works out the
 * mid-range lines for the current bar and stores the two leading values in predictor series. Once
 * PeriodMedium bars exist, it writes the close PeriodMedium bars back into ChikouSpan and copies
 * the predictors from PeriodMedium bars ago into SenkouSpanA and SenkouSpanB. OnPaint then reads
 * those outputs and the predictors to fill the cloud, but only when ShowCloud is set and the
 * panel's price range is not zero.
 */
using ValbeZa.Plugins;
using ValbeZa.API;
using System.Drawing;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;


namespace ValbeZa.Custom
{
    [Description("The Ichimoku Cloud, also called Ichimoku Kinko Hyo, is a very adaptable indicator that defines support and resistance, gauges momentum, identifies trend direction and provides trading signals. Ichimoku Kinko Hyo literally means 'one look equilibrium chart'. With just one look, traders can identify the trend and search for possible signals in that trend. The indicator was developed by the journalist Goichi Hosoda, and published in his 1969 book. Although the Ichimoku Cloud may appear complicated when looked at on the price chart, it is in fact a simple indicator that can be implemented very well – a tribute to the fact that its inventor was a journalist! What is more, the concepts are easily understandable and the signals well-defined.")]
    public class IchimokuCloud : Indicator
    {
        #region Methods
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Red, "TenkanSen"));
            Add(new OutputDescriptor(Color.Blue, "KijunSen"));
            Add(new OutputDescriptor(Color.Green, "ChikouSpan"));
            Add(new OutputDescriptor(Color.Orange, "SenkouSpanA"));
            Add(new OutputDescriptor(Color.Purple, "SenkouSpanB"));
            senkouSpanAPredictor = new DataSeries(this);
            senkouSpanBPredictor = new DataSeries(this);
            cloudTop = new DataSeries(this);
            cloudBottom = new DataSeries(this);
            IsOverlay = true;

            // The caption lists the three periods; with the defaults it ends in (9,26,52).
            Caption = this.Name + " (" + PeriodFast.ToString("G") + "," + PeriodMedium.ToString("G") + "," + PeriodSlow.ToString("G") + ")"; 
            
        }

        protected override void OnCalculate()
        {
            // Tenkan sen and kijun sen: the middle of the range of the last PeriodFast and PeriodMedium bars. The chikou
            // span is the close, PeriodMedium bars back; the senkou spans (the middle of the two lines, and the middle of
            // the PeriodSlow range) stand PeriodMedium bars ahead, so the predictors hold them as of this bar.
            double tenkan = MiddleOfRange(PeriodFast), kijun = MiddleOfRange(PeriodMedium);
            TenkanSen.Set(tenkan);
            KijunSen.Set(kijun);
            senkouSpanAPredictor.Set((tenkan + kijun) / 2);
            senkouSpanBPredictor.Set(MiddleOfRange(PeriodSlow));
            // Before PeriodMedium bars exist, nothing is written to the span outputs on this bar,
            // since both the backward shift and the predictor lookup need PeriodMedium earlier
            // bars.
            if (ProcessingBarIndex >= PeriodMedium)
            {
                // Writes the current close into the bar PeriodMedium bars back, so ChikouSpan
                // trails price by that many bars.
                ChikouSpan.Set(PeriodMedium, Close[0]);
                // Each span takes the value its predictor had PeriodMedium bars ago. With the
                // default of 26, span A at bar 40 is the midpoint of tenkan and kijun as of bar
                // 14.
                SenkouSpanA.Set(senkouSpanAPredictor[PeriodMedium]);
                SenkouSpanB.Set(senkouSpanBPredictor[PeriodMedium]);
                // cloudTop and cloudBottom hold the upper and lower span at this bar.
                cloudTop.Set(Math.Max(SenkouSpanA[0], SenkouSpanB[0]));
                cloudBottom.Set(Math.Min(SenkouSpanA[0], SenkouSpanB[0]));
            }
        }

        public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
        {
            // Prevent divison by zero
            if (max == min) return;

            //If there is no cloud output, paint nothing
            if (!ShowCloud) return;

            DataSeries senkouSpanA = this.SenkouSpanA;
            DataSeries senkouSpanB = this.SenkouSpanB;

            // Set pens
            Pen penUpCloud = new Pen(CloudColorUp, LineWidth) { DashStyle = LineStyle };
            Pen penDownCloud = new Pen(CloudColorDown, LineWidth) { DashStyle = LineStyle };

            // Painting starts at twice PeriodMedium, which is 52 with the default, and stops 26
            // before the series' count.
            int drawingBorder = 2 * PeriodMedium;

            // An X of -1 marks that no earlier point exists yet, so the first pass only stores
            // points.
            Point pointSenkouSpanA = new Point(-1, -1);
            Point pointSenkouSpanB = new Point(-1, -1);
            Point pointBaselineOne = new Point(-1, -1);
            Point pointBaselineTwo = new Point(-1, -1);
            for (int x = drawingBorder; x < senkouSpanA.Count - 26; x++)
            {
                // Uses integer arithmetic: x*Width is divided by the number of visible values,
                // then shifted by 26 - drawingBorder. Example: X 0, Width 800, 100 visible values
                // and drawingBorder 52 place x = 52 at 26 - 52 + 416 = 390.
                int xPos = bounds.X + 26 - drawingBorder + x * bounds.Width / ChartVisibleValuesCount;
                // Maps a value onto the panel with Min at the bottom edge and Max at the top; the
                // max == min check above keeps the divisor nonzero.
                int yPosSenkouSpanA = bounds.Y + bounds.Height - (int)Math.Round((senkouSpanA.GetValue(x) - min) * bounds.Height / (max - min));
                // Span B uses the same mapping. Example: Y 0, Height 200, min 100, max 110 and a
                // value of 105 give 200 - 100 = 100, the middle of the panel.
                int yPosSenkouSpanB = bounds.Y + bounds.Height - (int)Math.Round((senkouSpanB.GetValue(x) - min) * bounds.Height / (max - min));

                Color cloudBrush = CloudColorUp;

                // The area takes the down color wherever span A lies below span B, and the up
                // color otherwise, including where the two are equal.
                if (senkouSpanA.GetValue(x) < senkouSpanB.GetValue(x))
                {
                    cloudBrush = CloudColorDown;
                }

                Point currentPointSenkouSpanA = new Point(xPos, yPosSenkouSpanA);
                Point currentPointSenkouSpanB = new Point(xPos, yPosSenkouSpanB);

                // Each step fills the four-sided area between the previous and the current A and B
                // points.
                if (pointSenkouSpanB.X != -1)
                {
                    graphics.FillPolygon(new SolidBrush(cloudBrush), new[] { pointSenkouSpanA, pointSenkouSpanB, currentPointSenkouSpanB, currentPointSenkouSpanA });
                }

                pointSenkouSpanA = currentPointSenkouSpanA;
                pointSenkouSpanB = currentPointSenkouSpanB;

                // A vertical line in the same color joins the two spans at this x.
                graphics.DrawLine(cloudBrush == CloudColorUp ? penUpCloud : penDownCloud, pointSenkouSpanA, pointSenkouSpanB);

                // The predictor series are drawn as two more lines at the same x: the span A
                // predictor with the up pen and the span B predictor with the down pen.
                int yPosBaselineOne = bounds.Y + bounds.Height - (int)Math.Round((this.SenkouSpanAPredictor.GetValue(x) - min) * bounds.Height / (max - min));
                int yPosBaselineTwo = bounds.Y + bounds.Height - (int)Math.Round((this.SenkouSpanBPredictor.GetValue(x) - min) * bounds.Height / (max - min));

                Point currentPointSignal = new Point(xPos, yPosBaselineOne);
                Point currentPointBase = new Point(xPos, yPosBaselineTwo);

                if (pointBaselineOne.X != -1)
                {
                    graphics.DrawLine(penUpCloud, pointBaselineOne, currentPointSignal);
                    graphics.DrawLine(penDownCloud, pointBaselineTwo, currentPointBase);
                }

                pointBaselineOne = currentPointSignal;
                pointBaselineTwo = currentPointBase;
            }
        }
        /// <summary>
        /// The middle of the highest high and the lowest low of the last period bars.
        /// </summary>
        private double MiddleOfRange(int period)
        {
            // Scans period bars, fewer on the first bars, and always at least the current one.
            // Example: period 9 at bar 3 gives count 4, covering bars 0 to 3; a period of 0 or
            // less uses only the current bar.
            int count = Math.Max(1, Math.Min(period, ProcessingBarIndex + 1));
            double high = High[0], low = Low[0];
            for (int i = 1; i < count; i++)
            {
                high = Math.Max(high, High[i]);
                low = Math.Min(low, Low[i]);
            }
            // Returns the midpoint of that range: a high of 110 and a low of 100 give 105.
            return (high + low) / 2;
        }
        #endregion
        #region Overrides

        /// <summary>
        /// The GetRequired BarsCount
        /// </summary>
        /// <returns>An Int</returns>
        protected override int GetRequiredBarsCount()
        {
            // Asks for the longest period plus 52; the defaults need 52 + 52 = 104 bars.
            return Math.Max(PeriodFast, Math.Max(PeriodMedium, PeriodSlow)) + 52;
        }
        #endregion

        #region Fields

        /// <summary>
        /// The three periods default to 9, 26 and 52; PeriodMedium also sets the shift of the spans
        /// and the start of the painted range.
        /// </summary>
        private int periodFast = 9;
        private int periodMedium = 26;
        private int periodSlow = 52;
        private bool showTenkanSen;
        private bool showKijunSen;
        private bool showChikouSpan;
        private bool showCloud;
        private bool autoscaleCloudAuto;
        private int cloudOpacity;
        private System.Drawing.Color inputCloudColorUp;
        private System.Drawing.Color inputCloudColorDown;
        /// <summary>
        /// The predictors hold the leading-span values as computed on each bar, before the
        /// PeriodMedium shift into the outputs.
        /// </summary>
        private DataSeries senkouSpanAPredictor;
        private DataSeries senkouSpanBPredictor;
        private DataSeries cloudTop;
        private DataSeries cloudBottom;

        #endregion

        #region Properties Public

        [XmlIgnore()]
        [Browsable( false )]
        public DataSeries TenkanSen
        {
            get { return Outputs[0]; }
        }

        [XmlIgnore()]
        [Browsable( false )]
        public DataSeries KijunSen
        {
            get { return Outputs[1]; }
        }

        [Browsable( false )]
        [XmlIgnore()]
        public DataSeries ChikouSpan
        {
            get { return Outputs[2]; }
        }

        [Browsable( false )]
        [XmlIgnore()]
        public DataSeries SenkouSpanA
        {
            get { return Outputs[3]; }
        }

        [Browsable( false )]
        [XmlIgnore()]
        public DataSeries SenkouSpanB
        {
            get { return Outputs[4]; }
        }

        /// <summary>
        /// Exposed so OnPaint can draw the values before they are shifted.
        /// </summary>
        [Browsable( false )]
        public DataSeries SenkouSpanAPredictor
        {
            get { return senkouSpanAPredictor; }
        }

        [Browsable( false )]
        public DataSeries SenkouSpanBPredictor
        {
            get { return senkouSpanBPredictor; }
        }

        [DisplayName("1 Period Fast")]
        [InputParameter()]
        [Description("Tenkan Sen (conversion line) period.  The default value 9 represents 1.5 Japanese working weeks [at 6 working days per week]. Often set to 7 in countries with 5 day work weeks.")]
        public int PeriodFast
        {
            get { return periodFast; }
            set { periodFast = value; }
        }

        [Description("Kijun Sen (baseline) period.  The default value 26 represents one Japanese working month [at 6 working days per week]. Often set to 22 in countries with 5 day work weeks.")]
        [DisplayName("2 Period Medium")]
        [InputParameter()]
        public int PeriodMedium
        {
            get { return periodMedium; }
            set { periodMedium = value; }
        }

        [DisplayName("3 Period Slow")]
        [InputParameter()]
        [Description("Chikou Span period. The default value 52 represents two Japanese working months [at 6 working days per week]. Often set to 44 in countries with 5 day work weeks.")]
        public int PeriodSlow
        {
            get { return periodSlow; }
            set { periodSlow = value; }
        }

        [Category("Parameters Display")]
        [DisplayName("1 Show Tenkan Sen")]
        [Description("Shows the Tenkan Sen conversion line")]
        public bool ShowTenkanSen
        {
            get { return showTenkanSen; }
            set { showTenkanSen = value; }
        }

        [Category("Parameters Display")]
        [DisplayName("2 Show Kijun Sen")]
        [Description("Shows the Kijun Sen base line")]
        public bool ShowKijunSen
        {
            get { return showKijunSen; }
            set { showKijunSen = value; }
        }

        [DisplayName("3 Show Chikou Span")]
        [Category("Parameters Display")]
        [Description("Shows the Chikou Span (lagging span) line")]
        public bool ShowChikouSpan
        {
            get { return showChikouSpan; }
            set { showChikouSpan = value; }
        }

        /// <summary>
        /// Defaults to 1; LineWidth and LineStyle set the pens OnPaint uses for the cloud lines.
        /// </summary>
        [DisplayName("Line Width")]
        [Category("Parameters Display")]
        [Description("Width of the cloud's border lines")]
        public int LineWidth { get; set; } = 1;

        /// <summary>
        /// With no initializer, LineStyle starts as DashStyle.Solid, the enum's zero value.
        /// </summary>
        [DisplayName("Line Style")]
        [Category("Parameters Display")]
        [Description("Style of the cloud's border lines")]
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }

        [DisplayName("4 Show Cloud")]
        [Category("Parameters Display")]
        [Description("Shows the Senkou Span lines (i.e. the cloud or the Senkou Span A and B lines)")]
        public bool ShowCloud
        {
            get { return showCloud; }
            set { showCloud = value; }
        }

        [DisplayName("5 Autoscale Cloud Automatically")]
        [Category("Parameters Display")]
        [Description("Autoscale Cloud Automatically")]
        public bool AutoscaleCloudAuto
        {
            get { return autoscaleCloudAuto; }
            set { autoscaleCloudAuto = value; }
        }

        [Category("Parameters Display")]
        [Description("Color of the positive cloud")]
        [DisplayName("6 Cloud pos. Color")]
        [XmlIgnore]
        public Color CloudColorUp
        {
            get { return inputCloudColorUp; }
            set { inputCloudColorUp = value; }
        }

        /// <summary>
        /// XmlIgnore keeps the Color property out of XML, so this string property carries the up
        /// color through SerializableColor; setting it replaces CloudColorUp.
        /// </summary>
        [Browsable(false)]
        public string CloudColorUpSerialize
        {
            get { return SerializableColor.ToString(inputCloudColorUp); }
            set { inputCloudColorUp = SerializableColor.FromString(value); }
        }

        [Category("Parameters Display")]
        [Description("Color of the negative cloud")]
        [DisplayName("7 Cloud neg. Color")]
        [XmlIgnore]
        public Color CloudColorDown
        {
            get { return inputCloudColorDown; }
            set { inputCloudColorDown = value; }
        }

        /// <summary>
        /// Gives the down color the same string round trip.
        /// </summary>
        [Browsable(false)]
        public string CloudColorDownSerialize
        {
            get { return SerializableColor.ToString(inputCloudColorDown); }
            set { inputCloudColorDown = SerializableColor.FromString(value); }
        }

        [DisplayName("8 Cloud Opacity")]
        [Category("Parameters Display")]
        [Description("Cloud color opacity. 0 = complete transparency, 255 = complete opaqueness")]
        public int CloudOpacity
        {
            get { return cloudOpacity; }
            set { cloudOpacity = value; }
        }

        #endregion
    }
}
