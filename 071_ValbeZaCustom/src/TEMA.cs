/*
 * Plots the Triple Exponential Moving Average. It chains three EMAs of the same Period (the input,
 * the first EMA, then the second) and combines them on every bar. The combined value lands in the
 * single orange output.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;


namespace ValbeZa.Custom
{
    [Description("The Triple Exponential Moving Average is a combination of a single EMA, a double EMA and a triple EMA. The combination improves the delay between the indicator and the price movements. TEMA is relatively efficient at smoothing the price changes.")]
    public class TEMA : Indicator
    {
        protected override void OnInit()
        {
            // These keep each EMA stage as a series, so that the next stage can take an EMA of it.
            tema_EMA = new DataSeries(this);
            tema_EMAofEMA = new DataSeries(this);
            tema_EMAofEMAofEMA = new DataSeries(this);
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "TEMA"));
        }

        protected override void OnCalculate()
        {
            // The order matters: each line reads the value that the line above has just set on
            // this bar.
            tema_EMA.Set(EMA(InSeries, _period)[0]);
            tema_EMAofEMA.Set(EMA(tema_EMA, _period)[0]);
            tema_EMAofEMAofEMA.Set(EMA(tema_EMAofEMA, _period)[0]);
            // With EMA 10, EMA of EMA 9 and the triple 8.5, this gives 30 − 27 + 8.5 = 11.5.
            OutSeries.Set(3 * tema_EMA[0] - 3 * tema_EMAofEMA[0] + tema_EMAofEMAofEMA[0]);
        }

        #region <Properties>

        [InputParameter()]
        [Description("Count of historical Bars")]
        public int Period
        {
            get { return _period; }
            set { _period = value; }
        }
        private int _period;

        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange
        {
            // 0 and null here leave no middle line and no sensor series for conditions.
            get { return 0; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get { return null; }
        }

        public override ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.SensorOverIndicator; }
        }

        DataSeries tema_EMA;
        DataSeries tema_EMAofEMA;
        DataSeries tema_EMAofEMAofEMA;

        #endregion
    }
}
