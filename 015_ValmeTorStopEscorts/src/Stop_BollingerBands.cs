/*
 * Computes a stop price from a Bollinger band over the closes in the strategy feed: the lower band
 * for long trades and the upper band for short ones. The same band calculation sets the initial
 * stop and each later update, and updates only ever tighten the stop. Cloning copies the two input
 * parameters into a new instance.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserCode;
using ValmeTor.Base;

namespace ValmeTor.StopEscorts
{
    public class Stop_BollingerBands : StopBase
    {
        #region Properties

        [InputParameter]
        [Description("According to Bollinger Band deviation")]
        [XmlIgnore()]
        public double Deviation { get; set; }

        [XmlIgnore()]
        [InputParameter]
        [Description("Bollinger Band periods")]
        public int Periods { get; set; }

        #endregion

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// Clones this escort
        /// </summary>
        /// <returns>Cloned escort</returns>
        public override object CloneEscort()
        {
            // Only Deviation and Periods are copied into the clone.
            Stop_BollingerBands escort = new Stop_BollingerBands
            {
                Deviation = Deviation,
                Periods = Periods,
            };

            return escort;
        }

        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManger, string analyzerSession)
        {
            return true;
        }

        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            // The entry price plays no part; the initial stop is the band itself.
            return GetBandStop(tradeDirection, strategyFeeder);
        }

        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
        {
            // The stop trails the band and never moves against the trade.
            double stop = GetBandStop(setup.tradeDirection, strategyFeeder);
            // A current stop of zero is treated as no stop yet, so the band value is used as is.
            if (currentStopPrice == 0)
                return stop;
            // For a sell with a stop of 105, a band of 103 tightens it to 103, while a band of 107
            // leaves it at 105.
            return setup.tradeDirection == TradeDirection.Sell ? System.Math.Min(currentStopPrice, stop) : System.Math.Max(currentStopPrice, stop);
        }

        /// <summary>
        /// The lower band (long) or upper band (short): the average close of Periods bars less or plus
        /// Deviation standard deviations.
        /// </summary>
        private double GetBandStop(TradeDirection tradeDirection, StrategyFeeder strategyFeeder)
        {
            // Uses the first Periods entries of Close, or fewer if the feed holds fewer.
            int count = System.Math.Min(Periods, strategyFeeder.Close.Count);
            double sum = 0, squares = 0;
            for (int i = 0; i < count; i++)
                sum += strategyFeeder.Close[i];
            double average = sum / count;
            for (int i = 0; i < count; i++)
                squares += (strategyFeeder.Close[i] - average) * (strategyFeeder.Close[i] - average);
            // This is the population standard deviation, dividing by count. For closes 10, 12 and
            // 14 with Deviation 2, the average is 12, the squares sum to 8, and the band is
            // 2·√(8/3) ≈ 3.27, giving a stop of 8.73 for a long and 15.27 for a short.
            double band = Deviation * System.Math.Sqrt(squares / count);
            return tradeDirection == TradeDirection.Sell ? average + band : average - band;
        }


        public override bool IsInitialStop()
        {
            return true;
        }

    }
}
