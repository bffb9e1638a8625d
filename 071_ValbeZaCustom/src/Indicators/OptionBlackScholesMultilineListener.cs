using System;
using System.ComponentModel;
using System.Linq;
using BlackScholesFormula;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Custom.Indicators
{
    [Description("Output real-time values with calculated greeks by BlackScholes formula for selected Option")]
    public class OptionBlackScholesMultilineListener : OptionMultilineListener
    {
        /// <summary>
        /// Dividend Yield
        /// </summary>
        /// <remarks>
        /// https://en.wikipedia.org/wiki/Dividend_yield
        /// </remarks>
        [Category(OptionGeneralCategory)]
        [InputParameter]
        [DisplayName("Dividend Yield")]
        public double DividendYield { get; set; } = 0;

        /// <summary>
        /// Risk Free Rate
        /// </summary>
        /// <remarks>
        /// https://en.wikipedia.org/wiki/Risk-free_interest_rate
        /// </remarks>
        [DisplayName("Risk-Free Rate")]
        [InputParameter]
        [Category(OptionGeneralCategory)]
        public double RiskFreeRate { get; set; } = 0;

        [DisplayName("Days In Year")]
        [InputParameter]
        [Category(OptionGeneralCategory)]
        public int DaysInYear { get; set; } = 360;

        /// <summary>
        /// The caption is built before settings are applied, so it shows the default dividend
        /// yield.
        /// </summary>
        public OptionBlackScholesMultilineListener()
        {
            DataSeriesName = "BlackScholes";
            SetCaptionWithParameter($"DivYield:{DividendYield}");
        }

        protected override void OnBarsRequirements()
        {
            IsOverlay = true;
        }

        /// <summary>
        /// The projected price gets an output of its own after the option fields.
        /// </summary>
        protected override void InitParameters()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Gold, $"{DataSeriesName} {OptionUpdateType.ProjPrice}"));
            InputPlotGroupMap[OptionUpdateType.ProjPrice] = Outputs[Outputs.Count - 1];
        }

        protected override void OnCalculate()
        {
            if (!IsOptionExists)
                return;

            OptionUpdateType[] updateTypes = { OptionUpdateType.Delta, OptionUpdateType.Gamma
                       , OptionUpdateType.Vega, OptionUpdateType.Theta, OptionUpdateType.ProjPrice };

            // Every greek and the projected price must be mapped, because results are plotted by
            // the index of updateTypes.
            if (!updateTypes.All(InputPlotGroupMap.ContainsKey)) return;

            // The latest update of any type is tried first, then the latest Last update.
            OptionUpdate lastOptionUpdate = GetActualOptionUpdate()
                ?? GetActualOptionUpdate(OptionUpdateType.Last); //get last data in full (greeks, ask, bid)

            if (lastOptionUpdate == null)
                return;
            double optPrice = lastOptionUpdate.LastPrice;
            // Without a positive last trade price nothing is plotted.
            if (optPrice <= 0)
                return;

            double TTM;
#if UNRESOLVED_API // the input instruments (MarketDataType, ActualDayData, PreviousDayData) and OptionUpdate.Option stand nowhere: the chart's time frame and bars and the option info give them
            switch (InputPlotGroupMap.First().Key.MarketDataType)
            {    
                case MarketDataType.IntraDay:
                    var inputInstrument = InputPlotGroupMap.First().Key;
                    // An update that falls after the current bar but before the next interval
                    // starts is timed from the previous bar instead.
                    DateTime optionTime = inputInstrument.PreviousDayData != null &&
                                    inputInstrument.ActualDayData.Time < lastOptionUpdate.Timestamp &&
                                    lastOptionUpdate.Timestamp < inputInstrument.GetNextIntervalStart(inputInstrument.ActualDayData.Time) ?
                                       inputInstrument.PreviousDayData.Time :
                                       lastOptionUpdate.Timestamp;

                    // Time to maturity in years, e.g. 90 days to expiry with 360 days per year
                    // gives 0.25.
                    TTM = (lastOptionUpdate.Option.Expiration - optionTime).TotalDays / DaysInYear;
                    break;
                case MarketDataType.EOD:
                    // End-of-day data uses the update's own timestamp with no bar adjustment.
                    TTM = (lastOptionUpdate.Option.Expiration - lastOptionUpdate.Timestamp).TotalDays / DaysInYear;
                    break;
                default:
                    throw new ArgumentException("MarketDataType unknown");
            }

#else
            IOptionParameter option = lastOptionUpdate.Instrument.OptionInfo;
            switch (TimeFrame.Periodicity)
            {    
                case DatafeedHistoryPeriodicity.Day:
                case DatafeedHistoryPeriodicity.Week:
                case DatafeedHistoryPeriodicity.Month:
                case DatafeedHistoryPeriodicity.Quarter:
                case DatafeedHistoryPeriodicity.Year:
                    // End-of-day data uses the update's own timestamp with no bar adjustment.
                    TTM = (option.Expiry - lastOptionUpdate.Timestamp).TotalDays / DaysInYear;
                    break;
                default:
                    // An update that falls after the current bar but before the next interval
                    // starts is timed from the previous bar instead.
                    DateTime optionTime = ProcessingBarIndex > 0 &&
                                    Time[0] < lastOptionUpdate.Timestamp &&
                                    lastOptionUpdate.Timestamp < Bars.GetSuspectedBarDate(Time[0], 1) ?
                                       Time[1] :
                                       lastOptionUpdate.Timestamp;

                    // Time to maturity in years, e.g. 90 days to expiry with 360 days per year
                    // gives 0.25.
                    TTM = (option.Expiry - optionTime).TotalDays / DaysInYear;
                    break;
            }

#endif
            double volatility = lastOptionUpdate.ImpliedVolatility;
            // A volatility of zero or below stops the calculation before the model is built.
            if (volatility <= 0)
                return;

            double[] greeks = new double[updateTypes.Length];
            CalculateGreeks(lastOptionUpdate, TTM, out greeks[0], out greeks[1], out greeks[2], out greeks[3], out greeks[4]);

            for (int i = 0; i < updateTypes.Length; i++)
            {
                // Map entries present with a null group are skipped.
                if (InputPlotGroupMap[updateTypes[i]] != null)
                    PlotValue(updateTypes[i], greeks[i]);
            }
        }

        private void CalculateGreeks(OptionUpdate update, double timeToMaturity, out double delta, out double gamma, out double vega, out double theta, out double price)
        {
#if UNRESOLVED_API // OptionUpdate.Underlying and OptionUpdate.Option stand nowhere: the chart's close (the underlying) and the option info give them
            // Spot is the underlying's last price, volatility is the implied volatility from the
            // update, and the call flag comes from the option's type.
            BlackScholes blackScholes = new BlackScholes(update.Underlying.Last, update.Option.StrikePrice, timeToMaturity,
                           update.ImpVol, RiskFreeRate, DividendYield, update.Option.OptionType == OptionType.Call);
#else
            // Spot is the underlying's last price (the close of the chart, which shows the underlying),
            // volatility is the implied volatility from the update, and the call flag comes from the
            // option's type.
            IOptionParameter option = update.Instrument.OptionInfo;
            BlackScholes blackScholes = new BlackScholes(Close[0], option.Strike, timeToMaturity,
                           update.ImpliedVolatility, RiskFreeRate, DividendYield, option.OptionType == OptionType.Call);
#endif
            delta = blackScholes.GetDelta();
            gamma = blackScholes.GetGamma();
            vega = blackScholes.GetVega();
            theta = blackScholes.GetTheta();
            price = blackScholes.GetOptionPrice();
        }
    }
}
