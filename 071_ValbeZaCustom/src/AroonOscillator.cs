namespace ValbeZa.Custom
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml.Serialization;

    using ValbeZa.API;
    using ValbeZa.Plugins;
    using ValbeZa.Helper;

    /// <summary>
    /// This oscillator is calculated by subtracting the Aroon-Down from the 
	/// Aroon-Up. Usually, these two indicators are plotted next to each other 
	/// for easy comparison, but traders can also view the difference between the 
	/// two indicators using the Aroon oscillator, which can fluctuate between 
	/// -100 and +100, with zero as the middle line. When the oscillator is 
	/// positive, this indicates a bullish trend bias, whilst when the oscillator 
	/// is negative, this shows a bearish trend bias. Chartists also have the 
	/// option to extend the bull-bear threshold to spot stronger signals.
    /// </summary>
    [Description("This oscillator is calculated by subtracting the Aroon-Down " +
    "from the Aroon-Up. Usually, these two indicators are " +
    "plotted next to each other for easy comparison, but traders can also " +
    "view the difference between the two indicators using the Aroon oscillator, " +
	"which can fluctuate between -100 and +100, with zero as the middle line. When the " +
	"oscillator is positive, this indicates a bullish trend bias, whilst when " +
	"the oscillator is negative, this shows a bearish trend bias. Chartists " +
	"also have the option to extend the bull-bear threshold to spot stronger signals.")]
    public class AroonOscillator : Indicator
    {
        #region Methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Violet, "AroonOscillator"));
            IsOverlay = false;
        }

        protected override void OnCalculate()
        {
            OutputDescriptors[0].Pen = new Pen(Color.Violet, 2);


            // The closing price is truncated to an int before being passed in, so any fractional
            // part is lost; both periods are the same input.
            double c = GetAroonOscillator(Period, Period, Convert.ToInt32(Close[0]));

            OutSeries.Set(c);

            // Picks a colour by offsetting from brush 100: a value of 40 uses brush 140 and -40
            // uses brush 60, so the brush table must cover 0 to 200 for the full -100 to +100
            // range.
            if (c == 0)
                PlotColors[0][0] = Brushes[100].Color; // Middle
            else if (c > 0)
                PlotColors[0][0] = Brushes[100 + Convert.ToInt32(c)].Color; // Increase
            else
                PlotColors[0][0] = Brushes[100 - Convert.ToInt32(-(c))].Color; // Decrease
        }
        #endregion

        #region Properties
        [Description("Numbers of historical bars")]
        [InputParameter]
        public int Period { get; set; }

        /// <summary>
        /// Zero is the middle line that separates bullish from bearish readings.
        /// </summary>
        public override Double MiddleRange { get { return 0; } }


        public override ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.ColoredLine; }
        }
        #endregion

        /// <summary>
        /// The brush table for the oscillator's -100 to +100 range (index 0 to 200): the middle
        /// brush is grey, shading to red below it and to green above it.
        /// </summary>
        private static readonly SolidBrush[] Brushes = CreateBrushes();

        private static SolidBrush[] CreateBrushes()
        {
            SolidBrush[] brushes = new SolidBrush[201];
            for (int i = 0; i <= 200; i++)
            {
                int shade = 128 + Math.Abs(i - 100) * 127 / 100;
                int rest = 128 - Math.Abs(i - 100) * 128 / 100;
                brushes[i] = new SolidBrush(i < 100 ? Color.FromArgb(shade, rest, rest) : Color.FromArgb(rest, shade, rest));
            }
            return brushes;
        }

        /// <summary>
        /// Aroon-Up less Aroon-Down: each is 100 * (period - bars since the period's high, or low) / period.
        /// </summary>
        private double GetAroonOscillator(int upPeriod, int downPeriod, int price)
        {
            int sinceHigh = 0, sinceLow = 0;
            for (int i = 1; i <= Math.Min(upPeriod, ProcessingBarIndex); i++)
                if (High[i] > High[sinceHigh]) sinceHigh = i;
            for (int i = 1; i <= Math.Min(downPeriod, ProcessingBarIndex); i++)
                if (Low[i] < Low[sinceLow]) sinceLow = i;
            if (upPeriod <= 0 || downPeriod <= 0) return 0.0;
            return 100.0 * (upPeriod - sinceHigh) / upPeriod - 100.0 * (downPeriod - sinceLow) / downPeriod;
        }
    }
}
