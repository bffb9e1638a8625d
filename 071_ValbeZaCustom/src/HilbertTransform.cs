/*
 * Runs Ehlers' Hilbert transform on the median price once per closed bar and plots the in-phase
 * and quadrature parts with the raw and smoothed cycle period in a separate panel. OnCalculate
 * hands each bar to CalculateHilbertTransform. That method writes a chain of private per-bar
 * series: the smoothed price, the detrender, the phasors and the homodyne terms. Each reads
 * earlier bars of itself, or of the series before it, through index [1] and up. The first six bars
 * only seed these series with zeros and a period of 6, so later bars have history to read.
 */
using System;
using ValbeZa.Plugins;
using System.ComponentModel;
using ValbeZa.API;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace ValbeZa.Custom
{
    /// <summary>
    /// Declares four output lines and a WMA period: the in-phase and quadrature parts and the cycle period.
    /// </summary>
    [Description("HilbertTransform Indicator")]
    public class HilbertTransform : Indicator
    {
        #region Methods



        #endregion

        #region Fields

        private int wmaPeriods;
        private DataSeries price;
        private DataSeries smooth;
        private DataSeries detrender;
        private DataSeries inPhase1;
        private DataSeries quadrature1;
        private DataSeries jInPhase;
        private DataSeries jQuadrature;
        private DataSeries inPhase2;
        private DataSeries quadrature2;
        private DataSeries real;
        private DataSeries imaginary;
        private DataSeries period;
        private DataSeries smoothPeriod;

        #endregion

        #region Overrides

        protected override void OnInit()
        {
            Add(new OutputDescriptor(new Pen(Color.Blue, 1), OutputSerieDrawStyle.Line, "InPhase"));
            Add(new OutputDescriptor(new Pen(Color.Red, 1), OutputSerieDrawStyle.Line, "Quadrature"));
            // The order of the Add calls fixes the Outputs indexes that the properties below read,
            // so CycleSmoothPeriod is Outputs[2] and CyclePeriod is Outputs[3].
            Add(new OutputDescriptor(Color.DarkOrange, "CycleSmoothPeriod"));
            Add(new OutputDescriptor(Color.GreenYellow, "CyclePeriod"));


            CalculateOnClosedBar = true;
            IsOverlay = false;
            price = new DataSeries(this);
            smooth = new DataSeries(this);
            detrender = new DataSeries(this);
            inPhase1 = new DataSeries(this);
            quadrature1 = new DataSeries(this);
            jInPhase = new DataSeries(this);
            jQuadrature = new DataSeries(this);
            inPhase2 = new DataSeries(this);
            quadrature2 = new DataSeries(this);
            real = new DataSeries(this);
            imaginary = new DataSeries(this);
            period = new DataSeries(this);
            smoothPeriod = new DataSeries(this);

        }

        protected override void OnCalculate()
        {
            CalculateHilbertTransform();
        }

        /// <summary>
        /// Ehlers' Hilbert transform of the median price, smoothed by a WMA of WMAPeriods bars: the detrended price's
        /// in-phase and quadrature parts, and the cycle period that the homodyne discriminator measures from their
        /// bar-to-bar phase change.
        /// </summary>
        private void CalculateHilbertTransform()
        {
            price.Set(Median[0]);
            // Weights the last n prices by n, n-1 down to 1 and divides by their sum n(n+1)/2; n
            // shrinks on the first bars and never drops below 1. Example: WMAPeriods 4 at bar 1
            // gives n 2, so smooth is (2*price[0] + price[1]) / 3.
            int n = Math.Max(1, Math.Min(WMAPeriods, ProcessingBarIndex + 1));
            double sum = 0;
            for (int i = 0; i < n; i++)
                sum += (n - i) * price[i];
            smooth.Set(sum / (n * (n + 1) / 2.0));
            // Hilbert reads six bars back, so bars 0 to 5 seed zeros and a period of 6, which the
            // adjust factor and the clamps read as period[1] on bar 6.
            if (ProcessingBarIndex < 6)
            {
                foreach (DataSeries series in new[] { detrender, inPhase1, quadrature1, jInPhase, jQuadrature, inPhase2, quadrature2, real, imaginary })
                    series.Set(0);
                period.Set(6);
                smoothPeriod.Set(6);
                return;
            }
            // Scales each filter by the previous cycle period: a period of 6 gives 0.075*6 + 0.54
            // = 0.99.
            double adjust = 0.075 * period[1] + 0.54;
            detrender.Set(Hilbert(smooth) * adjust);
            quadrature1.Set(Hilbert(detrender) * adjust);
            // The in-phase part is the detrender delayed by three bars, the middle of the filter's
            // six-bar span.
            inPhase1.Set(detrender[3]);
            jInPhase.Set(Hilbert(inPhase1) * adjust);
            jQuadrature.Set(Hilbert(quadrature1) * adjust);
            // The phasors advanced by 90 degrees, smoothed.
            inPhase2.Set(0.2 * (inPhase1[0] - jQuadrature[0]) + 0.8 * inPhase2[1]);
            quadrature2.Set(0.2 * (quadrature1[0] + jInPhase[0]) + 0.8 * quadrature2[1]);
            // The homodyne discriminator: the phase change between this bar and the last one.
            real.Set(0.2 * (inPhase2[0] * inPhase2[1] + quadrature2[0] * quadrature2[1]) + 0.8 * real[1]);
            imaginary.Set(0.2 * (inPhase2[0] * quadrature2[1] - quadrature2[0] * inPhase2[1]) + 0.8 * imaginary[1]);
            double cycle = period[1];
            // Skips the arctangent when either term is zero and keeps the previous period.
            // Example: an angle of 0.5 radians gives 2π/0.5, about 12.57 bars; a negative angle
            // gives a negative cycle, which the clamps below raise.
            if (imaginary[0] != 0 && real[0] != 0)
                cycle = 2 * Math.PI / Math.Atan(imaginary[0] / real[0]);
            // Keeps the change within 0.67 to 1.5 times the previous period, then within 6 to 50
            // bars. Example: a previous period of 10 and a raw cycle of 20 give 15.
            cycle = Math.Max(0.67 * period[1], Math.Min(1.5 * period[1], cycle));
            cycle = Math.Max(6, Math.Min(50, cycle));
            // The period mixes 20% of the new cycle with 80% of its last value, and smoothPeriod
            // smooths that again with a 33% weight.
            period.Set(0.2 * cycle + 0.8 * period[1]);
            smoothPeriod.Set(0.33 * period[0] + 0.67 * smoothPeriod[1]);
            InPhase.Set(inPhase1[0]);
            Quadrature.Set(quadrature1[0]);
            CyclePeriod.Set(period[0]);
            CycleSmoothPeriod.Set(smoothPeriod[0]);
        }

        /// <summary>
        /// The Hilbert transform's FIR filter over bars 0, 2, 4 and 6 of the series.
        /// </summary>
        private static double Hilbert(DataSeries series)
        {
            return 0.0962 * series[0] + 0.5769 * series[2] - 0.5769 * series[4] - 0.0962 * series[6];
        }
        #endregion

        #region Properties Public


        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries InPhase
        {
            get { return Outputs[0]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Quadrature
        {
            get { return Outputs[1]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries CycleSmoothPeriod
        {
            get { return Outputs[2]; }
        }


        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries CyclePeriod
        {
            get { return Outputs[3]; }
        }

        #endregion


        /// <summary>
        /// The bars of the WMA that smooths the price.
        /// </summary>
        [DisplayName("WMA Periods")]
        [InputParameter()]
        public int WMAPeriods
        {
            get { return wmaPeriods; }
            set { wmaPeriods = value; }
        }
    }

}
